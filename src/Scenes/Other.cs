using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The ad test scene that MainUI opens: the ad script with its buttons, and a way back to the game. The ad controller
    // comes over from the game (DontDestroyOnLoad); it is made here when the scene starts alone.
    static void ADExample()
    {
        var ads = ManagerUnlessKept<VideoAdController>();
        if (ads != null)
        {
            ads.example = ads.gameObject.AddComponent<Example>();
        }
        var canvas = UIObject("Canvas", null).transform;
        var ad = Panel<Example>(canvas);
        HandlerButton(canvas, ".LoadExpressRewardAd", ad.LoadExpressRewardAd);
        HandlerButton(canvas, ".ShowExpressRewardAd", ad.ShowExpressRewardAd);
        var back = UIObject(".OnClickLoadBack", canvas, typeof(Image), typeof(Button), typeof(LoadScene));
        back.GetComponent<Button>().onClick.AddListener(back.GetComponent<LoadScene>().OnClickLoadBack);
    }

    // The scripts that no game scene reaches: the pool library's examples, Entry's menu, TestCopy.
    static void Examples()
    {
        // Prefabs sit under an inactive root, so only their spawned copies wake.
        var prefabs = Inactive(new GameObject("Prefabs")).transform;
        var particle = UIObject("Particle", prefabs, typeof(ParticleSystem), typeof(OnSpawnedExample)).GetComponent<ParticleSystem>();
        var burst = particle.main; // a one-second burst, so that its pool takes it back
        burst.loop = false;
        burst.duration = 1;
        var shapes = Pool(prefabs, "Shapes");

        // OnCreatedDelegateExample is told when the Particles pool is created, so it comes first.
        UIObject("OnCreatedDelegateExample", null, typeof(OnCreatedDelegateExample)).GetComponent<OnCreatedDelegateExample>().poolName = "Particles";
        Pool(null, "Particles");
        var spawner = UIObject("ReallySimpleParticleSpawner", null, typeof(ReallySimpleParticleSpawner)).GetComponent<ReallySimpleParticleSpawner>();
        spawner.poolName = "Particles";
        spawner.prefab = particle;
        var wait = UIObject("ParticleWaitTest", null, typeof(ParticleWaitTest)).GetComponent<ParticleWaitTest>();
        wait.particlesPoolName = "Particles";
        wait.particleSystemPrefab = particle;

        var audio = UIObject("ReallySimpleAudioSpawner", null, typeof(SpawnPool), typeof(ReallySimpleAudioSpawner));
        audio.GetComponent<SpawnPool>().poolName = "Audio";
        var sounds = audio.GetComponent<ReallySimpleAudioSpawner>();
        sounds.prefab = UIObject("Sound", prefabs, typeof(AudioSource)).GetComponent<AudioSource>();
        sounds.musicPrefab = UIObject("Music", prefabs, typeof(AudioSource)).GetComponent<AudioSource>();
        sounds.musicPrefab.loop = true; // music plays until the example despawns or stops it

        // DeleteAndCreateInSameFrame destroys every pool (DestroyAll) each cycle, the others' too, so it runs once its toggle
        // switches it on.
        var cycle = Inactive(UIObject("DeleteAndCreateInSameFrame", null, typeof(DeleteAndCreateInSameFrame)));
        cycle.GetComponent<DeleteAndCreateInSameFrame>().poolPrefab = shapes;
        UIObject("RunDeleteAndCreateInSameFrame", null, typeof(Image), typeof(Toggle)).GetComponent<Toggle>().onValueChanged.AddListener(cycle.SetActive);
        UIObject("Entry", null, typeof(Entry));

        var copy = UIObject("TestCopy", null, typeof(RawImage), typeof(TestCopy)).GetComponent<TestCopy>();
        copy.rawImage = copy.GetComponent<RawImage>();
        copy.source = new Texture2D(74, 62);
        copy.destination = new Texture2D(74, 62);
    }
}
