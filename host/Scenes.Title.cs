// The title (Level_01), the splash (MainScene), and what every scene holds.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Static, so the fish prefabs outlive a scene build: the first Common call makes them and
        /// every later scene reuses the same objects.
        /// </summary>
        static GameObject fishPicture;
        static List<GameObject> sceneFish;

        /// <summary>The services every scene holds: data tables, ads, sound, analytics, settings events.</summary>
        static void Common()
        {
            // Must run first, since it sets the static canvas that every Add below parents to.
            NewCanvas();
            var config = Add<LoadGameConfigDB>("LoadGameConfigDB", canvas);
            var table = Resources.Load<GameFishDataTable>("GameFishDataTable").FishDataTable;
            if (sceneFish == null)
            {
                fishPicture = Prefab<FishPictureSet>("FishPicture", p => Add<Image>("Image", p.transform)).gameObject;
                // One prefab per table row, in table order, each given that row's Id.
                sceneFish = table.ConvertAll(info => Fish(info.Id));
            }
            config.IsSet = true;
            config.SceneFishPrefabList = sceneFish;
            // Every entry is the same fishPicture object, repeated once per row so indexes line up
            // with the fish table.
            config.FishPrefabList = table.ConvertAll(info => fishPicture);
            // Unlike the prefabs, these placeholder sprites are made anew on each call.
            config.FishSprite = table.ConvertAll(info => Art("Fish " + info.Id));
            config.NewFishSprite = table.ConvertAll(info => Art("New fish " + info.Id));
            Add<AdmobModeCeShi>("AdmobModeCeShi", canvas);
            var ads = Add<UI_UnityAds>("UI_UnityAds", canvas);
            ads.m_NoNetWorkTip = Tip(ads.transform, "m_NoNetWorkTip", 49);
            ads.m_AdFailedTip = Tip(ads.transform, "m_AdFailedTip", 56);
            ads.m_OfflineNoNetWorkTip = Tip(ads.transform, "m_OfflineNoNetWorkTip", 57);
            var voice = Add<VoiceContorller>("VoiceContorller", canvas);
            Add<UmengAnalytics>("UmengAnalytics", canvas);
            var handle = Add<HandleSystemCommonEvent>("HandleSystemCommonEvent", canvas);
            // Both components hold the same two AudioSources, created as children of the voice
            // controller.
            handle.AudioSourceMusic = voice.m_BgAudioSource = Add<AudioSource>("m_BgAudioSource", voice.transform);
            handle.AudioSourceSound = voice.m_SoundAudioSource = Add<AudioSource>("m_SoundAudioSource", voice.transform);
        }

        /// <summary>A tip, hidden until the code shows it, labelled with entry id of the language table.</summary>
        static GameObject Tip(Transform parent, string name, int id)
        {
            // Created inactive, so the tip stays hidden until code activates it.
            var tip = Go(name, parent, false);
            Label(tip.transform, id);
            return tip;
        }

        /// <summary>A fish as it swims in a scene: FishData loads the rest from the table by its id.</summary>
        static GameObject Fish(int id)
        {
            // The set action runs before Prefab wires the fish, so Wire sees FishId and these
            // components already in place.
            var fish = Prefab<FishData>("fish" + id, f =>
            {
                f.FishId = id;
                f.gameObject.AddComponent<Image>();
                f.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(150, 60);
                f.gameObject.AddComponent<FishFreeMove>();
            });
            return fish.gameObject;
        }

        static void Level_01()
        {
            Common();
            var title = Add<UI_Game>("UI_Game", canvas);
            var setting = Add<UI_Setting>("SetPage", canvas, false);
            title.SetPage = setting.gameObject;
            setting.BGMusicList = Many(2, i => Go("Music" + i, setting.transform));
            setting.ClipList = Many(2, i => Go("Sound" + i, setting.transform));
            var our = Add<UI_OurGame>("OurGamePage", canvas, false);
            title.OurGamePage = our.gameObject;
            TitleExtras(title, setting, our);
            // Runs last, with no root, so it scans the whole scene: it fills only fields still
            // null, and single-instance lookups see every script added above.
            Wire();
        }

        static void MainScene()
        {
            Common();
            // Beyond the common services, the splash holds only this loader.
            Add<LoadShopScene>("LoadShopScene", canvas);
            Wire();
        }
    }
}
