/*
 * Drives the game's start-up from outside through GameRun. It covers the first start, downloading
 * tables from a served folder, falling back when the server stops, reading tables, settings and
 * language strings, and keeping progress across a restart. Each run is opened with using, so it is
 * disposed when its test ends. Restart hands back a second run, and the test then reads the game's
 * state from that run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartCopiesTablesAndLoadsTheGame()
    {
        using var game = new GameRun();
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // Every .data file in StreamingAssets must have a copy of the same name in the run's
        // folder, and the table path serves as the failure message.
        foreach (string table in Directory.GetFiles("StreamingAssets", "*.data"))
            Assert.True(File.Exists(Path.Combine(game.Folder, Path.GetFileName(table))), table);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstLoadFile"));
        Assert.Empty(game.Exceptions);
    }

    [Fact]
    public void NewerVersionDownloadsListedTablesAndRefusesNamesOutsideTheFolder()
    {
        string served = Directory.CreateTempSubdirectory("muscledata").FullName;
        // The served Version.txt holds the number 11 and then one table name per line.
        // NpcName.data must be replaced by the served text, while the third name climbs out of the
        // folder and must be refused and logged.
        File.WriteAllText(Path.Combine(served, "Version.txt"), "11\nNpcName.data\n../evil.data");
        File.WriteAllText(Path.Combine(served, "NpcName.data"), "ID\tName\n1\tServer");
        using var game = new GameRun("OpenScene", null, served);
        Assert.Equal("ID\tName\n1\tServer", File.ReadAllText(Path.Combine(game.Folder, "NpcName.data")));
        Assert.Contains(game.Log, l => l.Contains("文件名无效:../evil.data"));
        Assert.Equal(11, PlayerPrefs.GetInt("Version"));

        // A listed table that fails to download keeps the old version, so the next start asks again.
        File.WriteAllText(Path.Combine(served, "Version.txt"), "12\nMissing.data");
        using var again = game.Restart();
        Assert.Contains(again.Log, l => l.Contains("当前的下载发生错误"));
        Assert.Equal(11, PlayerPrefs.GetInt("Version"));
    }

    [Fact]
    public void ServerDownLogsTheErrorAndLoadsTheGameOnTheLocalTables()
    {
        using var game = new GameRun("GameScene");
        game.StopServer();
        SceneManager.LoadScene("OpenScene");
        // Waits, with a limit of 10, for the download error, then runs 2 more before checking that
        // the game still reached GameScene.
        game.Until(() => game.Log.Any(e => e.Contains("当前的下载发生错误")), 10);
        game.Run(2);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.Contains(game.Log, l => l.Contains("未收到服务器数据，采用本地数据"));
    }

    [Fact]
    public void TablesSettingsAndLanguageGiveTheirRows()
    {
        using var game = new GameRun();
        Assert.True(InstrumentDBModel.Instance.GetList().Count > 1);
        Assert.True(ClothesDBModel.Instance.GetList().Count > 1);
        // The Muscle setting comes back as its three raw strings, not as numbers.
        Assert.Equal(new[] { "10", "1", "1" }, GameSetting.Instance.GetSettingInfo("Muscle"));
        Assert.Equal("未达到条件", Language.GetLanguage("NOT_REACH_CONDITION"));
        // An unknown language ID returns the ID itself and logs it.
        Assert.Equal("NO_SUCH_ID", Language.GetLanguage("NO_SUCH_ID"));
        Assert.Contains(game.Log, l => l.Contains("找不到语言ID:NO_SUCH_ID"));
        game.Tap(".OnClickResertBodySize"); // opens the confirm panel, whose buttons' labels carry TextLanguage
        Assert.Equal("确定", ConfirmPanel.Instance.GetComponentInChildren<TextLanguage>().GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void QuitAndStartAgainKeepsProgress()
    {
        using var game = new GameRun();
        GlobalData.N_MuscleCount = GameTool.GetNumberInfoByString("12.5a");
        GlobalData.I_MoneyCount = 321;
        GlobalData.I_MuscleLevel = 4;
        using var again = game.Restart();
        // Only a lower bound is checked for the muscle count, while money and level must match
        // exactly.
        Assert.True(GlobalData.N_MuscleCount >= GameTool.GetNumberInfoByString("12.5a"));
        Assert.Equal(321, GlobalData.I_MoneyCount);
        Assert.Equal(4, GlobalData.I_MuscleLevel);
        Assert.Equal("肌肉等级Lv.4", GameRun.TextOf("mTextLevel")); // the muscle tab opens through its handler
    }
}
