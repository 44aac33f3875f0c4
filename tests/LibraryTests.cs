/*
 * Tests the game's helper libraries inside a started game. It covers the unit-suffixed NumberInfo
 * numbers, row copying and hex colours in GameTool, PNG files and scaling in ImageTool, the JSON
 * wrappers, TimeTool's offsets from a set current time, and string parsing. Each test makes its
 * own GameRun, so the persistent folder, log and data server are fresh. The last test restarts on
 * the same folder to see a saved value come back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LibraryTests
{
    /// <summary>
    /// Serializable with public fields, as JsonUtility needs, so Unity's and Newtonsoft's
    /// serializers can both round-trip it.
    /// </summary>
    [Serializable]
    public class Row { public int id; public string name; }

    [Fact]
    public void NumberInfoShowsUnitsAndReadsItsOwnTextBack()
    {
        using var game = new GameRun();
        NumberInfo a = GameTool.GetNumberInfoByString("125a");
        // "125a" reads as 125000. Since "1500a" (1,500,000) shows as "1.5b", each suffix step is a
        // factor of a thousand, and showInfo picks the largest unit that keeps the value at 1 or
        // more.
        Assert.Equal(125000, a.showNumber);
        Assert.Equal("125a", new NumberInfo(a.showInfo).showInfo);
        Assert.Equal("1.5b", GameTool.GetNumberInfoByString("1500a").showInfo);
        Assert.Equal("1.2345a", GameTool.GetNumberInfoByNumber(1234.5).showInfo);
        // Mixed units add as plain numbers: 125000 + 1500 = 126500, which shows as 126.5a. Below,
        // 125 - 1000 gives -875.
        Assert.Equal("126.5a", (a + GameTool.GetNumberInfoByString("1500")).showInfo);
        Assert.Equal("-875", (GameTool.GetNumberInfoByString("125") - GameTool.GetNumberInfoByString("1a")).showInfo);
        // 125000 × 1.3 = 162500, shown as 162.5a.
        Assert.Equal("162.5a", (a * 1.3f).showInfo);
        Assert.True(a >= GameTool.GetNumberInfoByString("124.99a") && a <= GameTool.GetNumberInfoByString("125000"));
        // Text shows at most two decimals, so 0.005 comes out as 0.01.
        Assert.Equal("0.01", GameTool.GetNumberInfoByString("0.005").showInfo);
        // A default NumberInfo, never built from text, reads as zero and compares with a parsed
        // "0".
        Assert.Equal(0, default(NumberInfo).showNumber);
        Assert.True(default(NumberInfo) <= GameTool.GetNumberInfoByString("0"));
    }

    [Fact]
    public void NumberInfoRefusesTextThatIsNotANumber()
    {
        using var game = new GameRun();
        // Text that is not a number gives "0" and logs 不是数字 with the text. Empty text also gives
        // "0". Exponent form parses: 2.5e3 = 2500, which shows as 2.5a.
        Assert.Equal("0", GameTool.GetNumberInfoByString("12x5").showInfo);
        Assert.Contains(game.Log, l => l.Contains("不是数字:12x5"));
        Assert.Equal("0", GameTool.GetNumberInfoByString("").showInfo);
        Assert.Equal("2.5a", GameTool.GetNumberInfoByString("2.5e3").showInfo);
    }

    [Fact]
    public void GameToolCopiesRowsAndReadsHexColours()
    {
        using var game = new GameRun();
        // Row 1 of the tutorial table is copied into a TutorialInfo. The two checked fields come
        // across with their values.
        var entity = TutorialDBModel.Instance.GetList()[1];
        TutorialInfo info = GameTool.AutoCopy<TutorialEntity, TutorialInfo>(entity);
        Assert.Equal(entity.TutorialLabel, info.TutorialLabel);
        Assert.Equal(entity.NeedClickTime, info.NeedClickTime);
        // Six hex digits give an opaque colour, with 0x83 = 131 as green. The # is optional. In
        // the eight-digit form the last pair is alpha, so 0x80 = 128 is about 0.5.
        Assert.Equal(new Color(0, 131 / 255f, 1, 1), GameTool.HexToColor("#0083FF"));
        Assert.Equal(0.5f, GameTool.HexToColor("00000080").a, 2);
    }

    [Fact]
    public void ImageToolWritesAndReadsPngsInThePersistentFolder()
    {
        using var game = new GameRun();
        var red = new Texture2D(3, 2);
        for (int x = 0; x < 3; x++) for (int y = 0; y < 2; y++) red.SetPixel(x, y, Color.red);
        // The file lands as share.png under the persistent folder. Writing the same name again
        // replaces it, as the 1-pixel width read back shows.
        ImageTool.CopyImageByteToSDPath("share", red.EncodeToPNG());
        string file = Path.Combine(game.Folder, "share.png");
        Texture2D back = ImageTool.BytesToTexture2D(ImageTool.Image2Byte(file));
        Assert.Equal((3, 2), (back.width, back.height));
        Assert.Equal(Color.red, back.GetPixel(2, 1));
        ImageTool.CopyImageByteToSDPath("share", new Texture2D(1, 1).EncodeToPNG());
        Assert.Equal(1, ImageTool.BytesToTexture2D(File.ReadAllBytes(file)).width);

        // A 4.5 × 3 size gives a 5-pixel-wide icon.png. A second call on an existing name logs
        // 文件已存在.
        ImageTool.Copy2SDpath("icon", new Vector2(4.5f, 3));
        Assert.Equal(5, ImageTool.BytesToTexture2D(File.ReadAllBytes(Path.Combine(game.Folder, "icon.png"))).width);
        ImageTool.Copy2SDpath("icon", new Vector2(8, 8));
        Assert.Contains(game.Log, l => l.Contains("文件已存在"));

        var base_ = new Texture2D(300, 200);
        // MakeImage stamps the 3 × 2 red texture into a new texture at an offset: (214, 158) turns
        // red, (211, 157) does not, and the base keeps its own pixels. With false as the third
        // argument, the stamp lands at the origin.
        Texture2D stamped = ImageTool.MakeImage(base_, red);
        Assert.Equal(Color.red, stamped.GetPixel(214, 158));
        Assert.NotEqual(Color.red, stamped.GetPixel(211, 157));
        Assert.NotEqual(Color.red, base_.GetPixel(214, 158));
        Assert.Equal(Color.red, ImageTool.MakeImage(base_, red, false).GetPixel(0, 0));
    }

    [Fact]
    public void ImageToolScalesBilinearly()
    {
        using var game = new GameRun();
        var src = new Texture2D(4, 1);
        for (int x = 0; x < 4; x++) src.SetPixel(x, 0, new Color(x / 3f, 0, 0, 1));
        // Source reds are 0, 1/3, 2/3 and 1. Halving to two pixels, pixel 1 reads source pixel 2
        // (2/3). Widening to eight, pixel 1 sits midway between sources 0 and 1 (0.5/3), and pixel
        // 7 stays at the last source value, 1.
        Texture2D half = ImageTool.SizeTextureBilinear(src, new Vector2(2, 1));
        Assert.Equal(2 / 3f, half.GetPixel(1, 0).r, 3);
        Texture2D wide = ImageTool.SizeTextureBilinear(src, new Vector2(8, 1));
        Assert.Equal(0.5f / 3f, wide.GetPixel(1, 0).r, 3);
        Assert.Equal(1f, wide.GetPixel(7, 0).r, 3);
    }

    [Fact]
    public void JsonHelpersWrapArraysAndRoundTrip()
    {
        using var game = new GameRun();
        var rows = new[] { new Row { id = 1, name = "哑铃" }, new Row { id = 2, name = "跳绳" } };
        // The array is wrapped in an object with an Items field, since JsonUtility cannot read or
        // write a bare top-level array. Passing true pretty-prints it with newlines.
        string json = JsonHelper.ToJson(rows);
        Assert.StartsWith("{\"Items\":[", json);
        Row[] back = JsonHelper.FromJson<Row>(json);
        Assert.Equal("跳绳", back[1].name);
        Assert.Contains("\n", JsonHelper.ToJson(rows, true));

        Assert.Equal("{\"id\":3,\"name\":\"x\"}", JsonTools.WriteObject(new Row { id = 3, name = "x" }));
        Assert.Equal(3, JsonTools.ReadObject<Row>("{\"id\":3,\"name\":\"x\"}").id);
        // GetJsonList turns a bare JSON array into text that JsonUtility can read as a
        // JsonList<T>. It works for plain ints and for rows serialized by Newtonsoft.
        Assert.Equal(new List<int> { 1, 2 }, JsonUtility.FromJson<JsonList<int>>(JsonAssistTool.GetJsonList("[1,2]")).list);
        Assert.Equal(2, JsonUtility.FromJson<JsonList<Row>>(JsonAssistTool.GetJsonList(JsonConvertRows(rows))).list[1].id);
    }

    static string JsonConvertRows(Row[] rows) => Newtonsoft.Json.JsonConvert.SerializeObject(rows);

    [Fact]
    public void TimeToolCountsFromTheServerTime()
    {
        using var game = new GameRun();
        // TimeTool counts from nowTime, so every result here follows this set value.
        TimeTool.nowTime = new DateTime(2026, 3, 31, 14, 30, 10);
        Assert.Equal(new DateTime(2026, 4, 1), TimeTool.GetTomorrowBegin());
        Assert.Equal(new DateTime(2026, 4, 1, 14, 30, 10), TimeTool.GetAddDayTime());
        Assert.Equal(new DateTime(2026, 3, 31, 16, 30, 10), TimeTool.GetAddHourTime(2));
        Assert.Equal(new DateTime(2026, 3, 31, 14, 29, 10), TimeTool.GetAddMinutesTime(-1));
        Assert.Equal(new DateTime(2026, 3, 31, 14, 30, 40), TimeTool.GetAddSecondsTime(30));
        // later is 1 day 23 h 0.9 s ahead. Whole days give 1, whole minutes give 47 × 60 = 2820
        // with the 0.9 s dropped, and seconds taken the other way round give -169200.
        DateTime later = TimeTool.nowTime.AddDays(1).AddHours(23).AddSeconds(0.9);
        Assert.Equal(1, TimeTool.GetLeadTimeDay(later, TimeTool.nowTime));
        Assert.Equal(47 * 60, TimeTool.GetLeadTimeMinute(later, TimeTool.nowTime));
        Assert.Equal(-47 * 3600, TimeTool.GetLeadTimeSecond(TimeTool.nowTime, later));
    }

    [Fact]
    public void SmallHelpersParseColourAndRememberTheUser()
    {
        using var game = new GameRun();
        // Text that is not a whole number gives 0 from ToInt. Null gives 0 from ToFloat. ToLong
        // reaches past the int range.
        Assert.Equal(12, "12".ToInt());
        Assert.Equal(0, "12a".ToInt());
        Assert.Equal(9000000000L, StringUtil.ToLong("9000000000"));
        Assert.Equal(1.5f, "1.5".ToFloat());
        Assert.Equal(0f, StringUtil.ToFloat(null));
        Assert.Equal("<color=#00FF00>ok</color>", string.Format(DebugTools.ColorStr("#00FF00"), "ok"));

        // A fresh device starts with the default id. A set id is saved through PlayerPrefs and
        // read back after a restart on the same folder.
        Assert.Equal(SDKConfig.WeChatDefuat, SDKConfig.WeChatUserID);
        SDKConfig.WeChatUserID = "wx42";
        PlayerPrefs.Save();
        using var again = game.Restart();
        Assert.Equal("wx42", SDKConfig.WeChatUserID);
    }
}
