/*
 * Startup loading screen. On first launch it copies the bundled data files from streaming assets
 * into persistent storage. It then fetches a version file from the server and, if that is newer
 * than the saved version, downloads each listed file over the local copy. Finally it loads
 * GameScene asynchronously, with the progress bar moving through file, scene and done stages via
 * the SliderValue setter. A failed download keeps the old version number, so the next launch tries
 * again.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OpenScenePanel : UIBase<OpenScenePanel>
{
    public static OpenScenePanel Instance { get; set; }
    readonly string mGOContent = "mGOContent";
    readonly string mSliderProcessBar = "mSliderProcessBar";
    readonly string mTextProcess = "mTextProcess";
    readonly string mTextBan = "mTextBan";
    readonly string mGONotNetWork = "mGONotNetWork";
    Slider my_Slider;
    public string downLoadUrl = "https://files.example/MuscleData/";
    List<string> excelFile;
    bool downLoadFailed;
    int version;
    /// <summary>
    /// Setting it also saves it to PlayerPrefs; Awake reads it back with 10 as the default.
    /// </summary>
    int Version
    {
        get
        {
            return version;
        }
        set
        {
            version = value;
            PlayerPrefs.SetInt("Version", value);
        }
    }
    float sliderValue;
    float SliderValue
    {
        get
        {
            return sliderValue;
        }
        set
        {
            // Rounded to two decimals so the equality check against 1.0 can match. Values from 0.9
            // up to just under 1.0 leave the label unchanged.
            sliderValue = (float)System.Math.Round(value, 2);
            my_Slider.value = sliderValue;
            if (sliderValue < 0.7f)
            {
                _Get<Text>(mTextProcess).text = $"加载文件中..{sliderValue * 100}%";
            }
            else if (sliderValue < 0.9f)
            {
                _Get<Text>(mTextProcess).text = $"加载场景中...{sliderValue * 100}%";
            }
            else if (sliderValue == 1.0f)
            {
                _Get<Text>(mTextProcess).text = $"加载完毕即将进入游戏..100%";
            }
        }
    }
    /// <summary>
    /// Set once the data files are settled, just before the scene load begins.
    /// </summary>
    [HideInInspector]
    public bool LoadFileFinish;

    /// <summary>
    /// Data files bundled under streaming assets and copied on first launch.
    /// </summary>
    List<string> fileList = new List<string>()
    {
        "BodyMove.data","BodyPart.data","Clothes.data","Dailytask.data","DressJoint.data",
        "FanMail.data","Gemhouse.data","Gymassistant.data",
        "Instrument.data",
        "JianZhi.data",
        "JianZhiNew.data",
        "Language.data",
        "NpcName.data",
        "OnLive.data",
        "Place.data",
        "PlayerSpeakWord.data",
        "Setting.data",
        "Shop.data",
        "SizeReward.data",
        "Starttask.data",
        "Tutorial.data",
        "WorkSkill.data"
    };
    private void Awake()
    {
        Instance = this;
        BindUI();
        my_Slider = _Get<Slider>(mSliderProcessBar);
        Version = PlayerPrefs.GetInt("Version", 10);
        StartCoroutine(DownloadVersionFile());
        _Get<Text>(mTextBan).text = "v.1.9.2";
        SDKLogManager.SendOnceEvent("LoginGame");
    }

    IEnumerator FirstCopyFile()
    {
        // The flag is set only after every file has been copied, so a failed copy is retried on
        // the next launch.
        if (PlayerPrefs.GetInt("FirstLoadFile", 0) == 0)
        {
            Debug.Log("第一次启动拷贝文件");
            for (int i = 0; i < fileList.Count; i++)
            {
                string targetPath = $"{Application.persistentDataPath}/{fileList[i]}";
                string originalPath = "";
                if (Application.isEditor)
                {
                    originalPath = $"{Application.streamingAssetsPath}/{fileList[i]}";
                }
                else
                {
                    originalPath = $"{Application.streamingAssetsPath}/{fileList[i]}";
                }
                using UnityWebRequest www = UnityWebRequest.Get(originalPath);
                // Read through UnityWebRequest because the streaming assets path is not a plain
                // folder on every platform, such as inside an Android package.
                www.SendWebRequest();
                while (!www.isDone)
                {
                    yield return null;
                }
                if (www.isHttpError || www.isNetworkError)
                {
                    Debug.LogError("当前的拷贝文件错误" + www.error);
                    yield break;
                }
                else if (www.isDone)
                {
                    using (FileStream fileStream = new FileStream(targetPath, FileMode.Create))
                    {
                        byte[] data = www.downloadHandler.data;
                        fileStream.Write(data, 0, data.Length);
                    }
                }
            }
            Debug.Log("第一次启动拷贝文件完成");
            PlayerPrefs.SetInt("FirstLoadFile", 1);
        }
    }

    IEnumerator DownloadVersionFile()
    {
        // Without a network a notice is shown, but loading continues with the local files.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            _Get<GameObject>(mGONotNetWork).SetActive(true);
        }
        // The bundled copy must finish first, so the downloads below overwrite it rather than the
        // reverse.
        yield return FirstCopyFile();

        Debug.Log("进入检查版本");

        using UnityWebRequest www = UnityWebRequest.Get(downLoadUrl + "Version.txt");
        www.SendWebRequest();
        while (!www.isDone)
        {
            SliderValue = www.downloadProgress;
            yield return 0;
        }

        byte[] data = www.downloadHandler.data;
        if (www.isHttpError || www.isNetworkError)
        {
            Debug.LogError("当前的下载发生错误" + www.error);
            data = new byte[0];
        }
        if (www.isDone)
        {
            SliderValue = 0.3f;
            if (data.Length > 0)
            {
                // The first line is the server version number; each later non-empty line names a
                // file to download.
                string[] splits = Encoding.UTF8.GetString(data).Split('\n');
                int serverVersion = int.Parse(splits[0]);
                excelFile = new List<string>();
                for (int i = 1; i < splits.Length; i++)
                {
                    if (!string.IsNullOrEmpty(splits[i]))
                        excelFile.Add(splits[i]);
                }
                Debug.Log("本地版本:" + Version);
                Debug.Log("服务器版本:" + serverVersion);
                // An equal or higher local version skips downloading, e.g. local 12 against server
                // 12.
                if (Version >= serverVersion)
                {
                    Debug.Log("已经最新版本");
                }
                else
                {
                    Debug.Log("下载所有文件..");
                    yield return DownLoadAllExcelFile();
                    // Version moves up only if every file arrived.
                    if (!downLoadFailed)
                        Version = serverVersion;
                }
            }
            else
            {
                Debug.Log($"未收到服务器数据，采用本地数据");
            }
            SDKLogManager.SendOnceEvent("DownLoadFile");
            SliderValue = 0.5f;
            LoadFileFinish = true;
            yield return new WaitForSeconds(0.5f);
            AsyncOperation async = SceneManager.LoadSceneAsync("GameScene");
            // Activation is held back, and Unity stops progress at 0.9 until it is allowed, so
            // reaching 0.9 shows 100% and lets the scene switch. Below that, the bar maps progress
            // into the second half, e.g. 0.4 becomes 0.7.
            async.allowSceneActivation = false;
            while (!async.isDone)
            {
                if (async.progress >= 0.9f)
                {
                    SliderValue = 1.0f;
                    async.allowSceneActivation = true;
                }
                else
                {
                    SliderValue = 0.5f + async.progress / 2.0f;
                }
                yield return null;
            }
        }
    }

    IEnumerator DownLoadAllExcelFile()
    {
        // Each file name is first checked to stay inside persistentDataPath and is skipped with an
        // error otherwise.
        for (int i = excelFile.Count - 1; i >= 0; i--)
        {
            string fileName = excelFile[i];
            if (!IsInsideFolder(Application.persistentDataPath, Application.persistentDataPath + "/" + fileName))
            {
                Debug.LogError("文件名无效:" + fileName);
                continue;
            }
            using UnityWebRequest www = UnityWebRequest.Get(downLoadUrl + fileName);
            www.SendWebRequest();
            while (!www.isDone)
            {
                // The bar shows this file's own progress while it downloads, then adds an equal
                // share of 0.4 on completion.
                SliderValue = www.downloadProgress;
                yield return 0;
            }
            if (www.isHttpError || www.isNetworkError)
            {
                Debug.LogError("当前的下载发生错误" + www.error);
                downLoadFailed = true;
                // Stops at the first failure; files saved before it stay replaced on disk.
                yield break;
            }
            else if (www.isDone)
            {
                SliderValue += 0.4f / excelFile.Count;
                if (File.Exists(Application.persistentDataPath + "/" + fileName))
                {
                    File.Delete(Application.persistentDataPath + "/" + fileName);
                }
                using (FileStream fileStream = new FileStream(Application.persistentDataPath + "/" + fileName, FileMode.Create))
                {
                    byte[] data = www.downloadHandler.data;
                    fileStream.Write(data, 0, data.Length);
                    Debug.Log("下载文件:" + fileName + "完成");
                }
            }
        }
    }

    /// <summary>
    /// Normalizes both paths and appends a separator to the root, so a sibling folder such as
    /// "/data2" is not taken to be inside "/data". A name like "../x" resolves outside the root and
    /// fails. Ordinal comparison means case must match exactly.
    /// </summary>
    private static bool IsInsideFolder(string baseFolder, string path)
    {
        string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
    }
}
