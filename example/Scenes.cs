// The example host's scene builders: they make the objects that Unity's two scenes hold for the scripts
// in src/, with the components the scripts ask for and the Inspector values the code cannot tell.
// Sprites and sounds are named placeholders, with no art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.Experimental.U2D.Animation;

public static class Scenes
{
    public static void Build(int scene)
    {
        // Any index other than 0 builds the game scene.
        if (scene == 0) BuildMenu();
        else BuildGame();
    }

    static void BuildMenu()
    {
        Make("GameObject", typeof(Animator), typeof(LOGOSC));
        Make("Canvas", typeof(CanvasGroup), typeof(GameIntroCloser));
        // Hide sets alpha to 0 and turns off interaction and raycasts, so the Canvas starts
        // invisible and ignores clicks until a script changes the group.
        Hide(Get<CanvasGroup>("Canvas"));
        // Make has already parented this object and zeroed its local position, so this offset is
        // relative to the Canvas.
        Make("Canvas/Image").transform.localPosition = new Vector3(0, -19, 0);
    }

    static void BuildGame()
    {
        // Make returns the new GameObject, so its transform can be set in the same statement.
        Make("Main Camera", typeof(Camera), typeof(Animator), typeof(Camer)).transform.position = new Vector3(0, 0, -10);
        Make("Main Camera2", typeof(Camera));
        Make("GlobalLight2Dplayer", typeof(Animator), typeof(Light2D));
        Make("GlobalLight2D", typeof(Animator), typeof(Light2D));

        GameObject players = Make("Players", typeof(Animator), typeof(BoxCollider2D), typeof(huadong), typeof(PlayerSX));
        // Tags default to "Untagged", so every object that scripts look up by tag gets its tag set
        // here. This includes this one, JnY, SW and the prefabs.
        players.tag = "Player";
        players.transform.position = new Vector3(0, -68.5f, 0);
        var box = players.GetComponent<BoxCollider2D>();
        box.size = new Vector2(0.3f, 0.3f);
        box.offset = new Vector2(0, 0.58f);
        // Each Light2D is made as a child and handed to PlayerSX in the same statement.
        players.GetComponent<PlayerSX>().dengguang1 = Make("Players/dengguang1", typeof(Light2D)).GetComponent<Light2D>();
        players.GetComponent<PlayerSX>().dengguang2 = Make("Players/dengguang2", typeof(Light2D)).GetComponent<Light2D>();
        Make("Players/jineng", typeof(Animator));
        Make("Players/shenti", typeof(PlayerSS), typeof(AudioSource), typeof(SpriteRenderer), typeof(SpriteResolver));
        // Each part gets a SpriteResolver whose category is its own name. The second loop also
        // covers shenti, which was made just above with more components.
        foreach (string part in new[] { "jiao", "maozi", "jianshen", "jianbing" }) Make("Players/" + part, typeof(SpriteRenderer), typeof(SpriteResolver));
        foreach (string part in new[] { "shenti", "jiao", "maozi", "jianshen", "jianbing" }) Get<SpriteResolver>("Players/" + part).category = part;

        Make("Grid");
        Make("Grid/DianJN", typeof(Animator), typeof(AudioSource), typeof(diancipaoSC));
        Make("Grid/DiancipaoFangXiang");
        Make("Grid/DiancipaoFangXiang/JnY", typeof(Animator), typeof(AudioSource), typeof(diancipaoSC), typeof(BoxCollider2D)).tag = "diancipao";

        Make("men", typeof(SpriteRenderer), typeof(men), typeof(menchuansong)).transform.position = new Vector3(0, -66, 0);
        Make("GongZuoTai", typeof(GongZuoTaiDianJi));
        Make("ChouJiangJi", typeof(LotteryPanelToggle));
        // Both arrays have length five, and their entries stay null.
        var diaoLuo2 = Make("DiaoLuo2", typeof(DiaoLuoWu)).GetComponent<DiaoLuoWu>();
        diaoLuo2.FJText = new Text[5];
        diaoLuo2.FJshuzhiText = new Text[5];
        Make("SW", typeof(BoxCollider2D)).tag = "SW";

        // Prefabs: the sword drop, six enemies and six buff popups.
        GameObject drop = Make("DiaoLuo", typeof(DiaoLuoWu));
        // The tag, fields and children are set before Prefab runs, because Instantiate copies the
        // object as it stands, tag included.
        drop.tag = "diaoluowu";
        var dropScript = drop.GetComponent<DiaoLuoWu>();
        dropScript.Jianshen = Sprites("diaoluojianshen", 3);
        dropScript.Jianbing = Sprites("diaoluojianbing", 3);
        dropScript.FJText = new Text[5];
        dropScript.FJshuzhiText = new Text[5];
        Make("DiaoLuo/DiaoLuoJS", typeof(SpriteRenderer));
        Make("DiaoLuo/DiaoLuoJB", typeof(SpriteRenderer));
        // Prefab takes the drop and its two children out of the object list, so their scripts
        // never wake or run. Only clones made with Instantiate do.
        Engine.Prefab(drop);
        // ToArray runs the Select once, right now. Left lazy, every pass over the sequence would
        // build a new set of enemies.
        GameObject[] enemies = Enumerable.Range(1, 6).Select(n =>
        {
            GameObject enemy = Make("diren" + n, typeof(Animator), typeof(AudioSource), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(direnjiaoben));
            enemy.tag = "diren";
            enemy.GetComponent<direnjiaoben>().clip1 = Enumerable.Range(1, 4).Select(i => new AudioClip("dazhong" + i)).ToArray();
            // All enemies point at the same drop prefab. It lies outside each enemy's tree, so
            // Instantiate keeps the reference to the prefab rather than copying it.
            enemy.GetComponent<direnjiaoben>().BaoZhuangBeiOBJ = drop;
            // The child is made before Prefab is called on its parent, so it leaves the scene
            // together with the parent.
            Make("diren" + n + "/playeryinying");
            return Engine.Prefab(enemy);
        }).ToArray();
        // Six popup prefabs, info0 to info5. Their paths do not start with Canvas, so Make would
        // add no RectTransform, and it is listed here instead.
        GameObject[] popups = Enumerable.Range(0, 6)
            .Select(i => Engine.Prefab(Make("info" + i, typeof(RectTransform), typeof(Animator), typeof(KillinfotextSC)))).ToArray();

        // Four spawners around the arena, each facing its centre; entry 20 is the skill monster.
        GameObject[] guaiwu = Enumerable.Range(0, 120).Select(i => enemies[i == 20 ? 5 : i % 6]).ToArray();
        foreach (int angle in new[] { 0, 90, 180, 270 })
        {
            GameObject spawner = Make("shuaguai" + angle, typeof(shuaguai));
            // Entry i uses enemies[i % 6], so entry 0 gives diren1 and entry 7 gives diren2. Entry
            // 20 is the exception: it would give diren3 but gives diren6. All four spawners share
            // this one array.
            spawner.GetComponent<shuaguai>().guaiwu = guaiwu;
            spawner.transform.localEulerAngles = new Vector3(0, 0, angle);
            // Each angle has its own position: 0 at (0, -8.45), 90 at (10, 1.55), 180 at (0,
            // 11.55) and 270 at (-10, 1.55). The angle itself goes on the z axis.
            spawner.transform.position = new Vector3(angle == 90 ? 10 : angle == 270 ? -10 : 0, angle == 0 ? -8.45f : angle == 180 ? 11.55f : 1.55f, 0);
        }

        // These scripts all sit on the one Canvas object, so GetComponent from any of them finds
        // the others.
        Make("Canvas", typeof(JiNengZTSC), typeof(SevePlayerData), typeof(CJSC), typeof(UItanchu), typeof(AdManager), typeof(PHB), typeof(DeBugSC));
        Get<SevePlayerData>("Canvas").s_PlayerJiFen = "PlayerJiFen";
        Get<PHB>("Canvas").host = "127.0.0.1";
        Get<PHB>("Canvas").port = 7725;
        var debug = Get<DeBugSC>("Canvas");
        (debug.人物当前HP, debug.人物最大HP, debug.金币数量, debug.金币爆率, debug.Info索引) = (10, 10, 10, 35, -1);
        (debug.吸血概率, debug.电磁炮概率, debug.电概率, debug.小兵伤害) = (1, 1, 1, 1);

        // This Text starts at "0" and is also the parent of zuigaofentext.
        Make("Canvas/Text", typeof(Text)).GetComponent<Text>().text = "0";
        Make("Canvas/Text/zuigaofentext", typeof(Text));
        Make("Canvas/YinDaoPanel");
        Make("Canvas/zuanshitext", typeof(Text));
        Make("Canvas/goldtext", typeof(Text));
        // Each timer gets a CanvasGroup and a Text on the same object.
        foreach (string timer in new[] { "XuanZhuanTime", "JiNengTime", "FanXiangTime", "GuanDengTime" }) Make("Canvas/" + timer, typeof(CanvasGroup), typeof(Text));
        Make("Canvas/BeiDongUI");
        foreach (string skill in new[] { "xixue", "diancipao", "dian", "shijianhuandong" })
        {
            // For xixue, this makes Canvas/BeiDongUI/xixueUI with a child xixuetime. Only alpha is
            // set to 0, so unlike Hide the group stays interactable and blocks raycasts.
            Make("Canvas/BeiDongUI/" + skill + "UI", typeof(CanvasGroup)).GetComponent<CanvasGroup>().alpha = 0;
            Make("Canvas/BeiDongUI/" + skill + "UI/" + skill + "time", typeof(Text));
        }
        Make("Canvas/xuetiaobeijing");
        Make("Canvas/xuetiaobeijing/xuetiao", typeof(Image));
        Make("Canvas/xuetiaobeijing/xueliangzongshu", typeof(Text));
        Make("Canvas/xuetiaobeijing/dangqianxueliang", typeof(Text));
        Make("Canvas/KuaiJianButton", typeof(Image), typeof(Button));
        Make("Canvas/fankui1");
        Make("Canvas/fankui1/fankui", typeof(Animator));

        Make("Canvas/Panel", typeof(CanvasGroup), typeof(panljiaoben));
        Hide(Get<CanvasGroup>("Canvas/Panel"));
        // The button's sprite set below is a separate Sprite object that only shares its name with
        // UItupian[1]. A comparison by reference tells the two apart.
        Get<panljiaoben>("Canvas/Panel").UItupian = new[] { new Sprite("zailaiyici"), new Sprite("fanhui") };
        Make("Canvas/Panel/zuihoudefen", typeof(Text));
        Make("Canvas/Panel/zailaiyiciButton", typeof(Image), typeof(Button)).GetComponent<Image>().sprite = new Sprite("fanhui");

        Make("Canvas/XinXiPanel", typeof(Animator), typeof(CanvasGroup), typeof(InfoPanelController));
        // The Text child is made and assigned to the panel's script in one statement.
        Get<InfoPanelController>("Canvas/XinXiPanel").xinxitext = Make("Canvas/XinXiPanel/Text", typeof(Text)).GetComponent<Text>();

        Make("Canvas/Buy", typeof(Animator), typeof(AudioSource), typeof(BuySC));
        Make("Canvas/Buy/PlayershuxingPanel");
        foreach (string stat in new[] { "hpmax", "jinbimax", "xixuemax", "diancipaomax", "dianmax" }) Make("Canvas/Buy/PlayershuxingPanel/" + stat, typeof(Text));

        Make("Canvas/DiaoLuoTanChu", typeof(Animator), typeof(TanchuUIDHSC));
        Make("Canvas/DiaoLuoTanChu/JianShenIM", typeof(Image));
        Make("Canvas/DiaoLuoTanChu/JianShenIM/JianBingIM", typeof(Image));
        Make("Canvas/DiaoLuoTanChu/qianghuatext", typeof(Text));
        Make("Canvas/DiaoLuoTanChu/SXText");
        Make("Canvas/DiaoLuoTanChu/SXText/ZGJshuzhi", typeof(Text));
        Make("Canvas/DiaoLuoTanChu/SXText/ZJTshuzhi", typeof(Text));
        // These children are numbered 1 to 5, unlike the Texts and Images helpers, which number
        // from 0. The DL arrays of JianSAVE later look them up by these names.
        for (int i = 1; i <= 5; i++)
        {
            Make("Canvas/DiaoLuoTanChu/SXText/FJText" + i, typeof(Text));
            Make("Canvas/DiaoLuoTanChu/SXText/FJText" + i + "/FJshuzhi" + i, typeof(Text));
        }

        Make("Canvas/GuoDuCJ", typeof(Animator), typeof(menchuansong));
        Make("Canvas/GoHomeButton", typeof(Image), typeof(Button));
        Make("Canvas/JiNengButton", typeof(Image), typeof(CanvasGroup), typeof(JinengSC));
        // The skill button starts with its fill at 0 and not interactable.
        Get<Image>("Canvas/JiNengButton").fillAmount = 0;
        Get<CanvasGroup>("Canvas/JiNengButton").interactable = false;
        Make("Canvas/ShiJianHuanDongButton", typeof(CanvasGroup), typeof(JinengSC));
        Make("Canvas/ShiJianHuanDongButton/Text", typeof(Text));
        Make("Canvas/FangXiangJian", typeof(Animator), typeof(CanvasGroup), typeof(FangxiangSC));
        Make("Canvas/AnJianIM", typeof(CanvasGroup), typeof(fangxiangjianYDSC));

        // The skin lottery: 16 slots, each with a skin: 4 bodies, 6 feet, 6 hats.
        Make("Canvas/ChouPiFuPanel", typeof(Animator), typeof(ChouPiFuSC)).transform.localPosition = new Vector3(2000, 0, 0);
        var skins = Get<ChouPiFuSC>("Canvas/ChouPiFuPanel");
        // The ge slots are made first because Make looks up each waiguan's parent by path and
        // throws if it is not there yet.
        skins.waiguanyanse = Enumerable.Range(0, 16).Select(i => Make("Canvas/ChouPiFuPanel/ge" + i, typeof(Image)).GetComponent<Image>()).ToArray();
        // Sixteen names in this order: shenti1 to shenti4, jiao1 to jiao6, maozi1 to maozi6. So
        // slot 4 gets jiao1 and slot 10 gets maozi1.
        string[] skinNames = Enumerable.Range(1, 4).Select(i => "shenti" + i).Concat(Enumerable.Range(1, 6).Select(i => "jiao" + i))
            .Concat(Enumerable.Range(1, 6).Select(i => "maozi" + i)).ToArray();
        skins.waiguan = Enumerable.Range(0, 16).Select(i => Make("Canvas/ChouPiFuPanel/ge" + i + "/waiguan", typeof(Image)).GetComponent<Image>()).ToArray();
        for (int i = 0; i < 16; i++) skins.waiguan[i].sprite = new Sprite(skinNames[i]);
        (skins.shentiRES, skins.jiaoRES, skins.maoziRES) = (Get<SpriteResolver>("Players/shenti"), Get<SpriteResolver>("Players/jiao"), Get<SpriteResolver>("Players/maozi"));

        // Achievements: the popups and the album.
        string[] cards = { "ssss", "xyh", "sgjn", "lth", "lmz", "100", "200", "233", "279", "300", "500", "800", "1000" };
        // Each of the 13 card names gets two objects named kp plus the card: a hidden popup under
        // Canvas/CJ and an entry under Canvas/CJKK/CJKK2.
        Make("Canvas/CJ", typeof(CJchuxian));
        foreach (string card in cards) Hide(Make("Canvas/CJ/kp" + card, typeof(Animator), typeof(CanvasGroup)).GetComponent<CanvasGroup>());
        Make("Canvas/CJKK", typeof(Animator), typeof(CanvasGroup), typeof(CJKKDH));
        Hide(Get<CanvasGroup>("Canvas/CJKK"));
        Make("Canvas/CJKK/CJKK2");
        // kapaiogj gets the GameObjects of the CJKK2 entries, in the order of cards.
        Get<CJKKDH>("Canvas/CJKK").kapaiogj = cards.Select(card => Make("Canvas/CJKK/CJKK2/kp" + card, typeof(Animator), typeof(CanvasGroup))).ToArray();
        Make("Canvas/CJKK/GameObject");
        Make("Canvas/CJKK/zhedang", typeof(CanvasGroup));

        // infotextSC gets the six popup prefabs, which are outside the scene.
        Make("Canvas/InfoText", typeof(infotextSC)).GetComponent<infotextSC>().infoTextogj = popups;

        // The sword lottery, made before JianSAVE's object so that its Start runs first.
        Make("Canvas/Buy/YuLan");
        Make("Canvas/ChouJiangUI", typeof(ChouJiang_Jian));
        var lottery = Get<ChouJiang_Jian>("Canvas/ChouJiangUI");
        (lottery.JianshenRES, lottery.JianbingRES) = (Get<SpriteResolver>("Players/jianshen"), Get<SpriteResolver>("Players/jianbing"));
        // Sprites count from 0, so these are jianbing0 to jianbing8. Images and Texts also append
        // 0, 1 and so on to the path, giving JianBing0 to JianBing7.
        lottery.JianBingsp = Sprites("jianbing", 9);
        lottery.JianShensp = Sprites("jianshen", 9);
        lottery.JianBing = Images("Canvas/ChouJiangUI/JianBing", 8);
        lottery.JianShen = Images("Canvas/ChouJiangUI/JianShen", 8);
        // These Images go under Canvas/Buy/YuLan, which is why that object is made before
        // ChouJiangUI.
        lottery.BuyYuLanJian = Images("Canvas/Buy/YuLan/Jian", 2);
        lottery.yulanJian = Images("Canvas/ChouJiangUI/YuLanJian", 2);
        lottery.Shuzhitext = Texts("Canvas/ChouJiangUI/Shuzhi", 2);
        lottery.FuJiaText = Texts("Canvas/ChouJiangUI/FuJia", 5);
        lottery.FuJiashuzhiText = Texts("Canvas/ChouJiangUI/FuJiashuzhi", 5);
        // The button's object also gets an Image.
        lottery.ChouJiangANKG = Make("Canvas/ChouJiangUI/ChouJiangButton", typeof(Image), typeof(Button)).GetComponent<Button>();
        lottery.RenWuShuXingTextMZ = Texts("Canvas/Buy/PlayershuxingPanel/FuJia", 5);
        lottery.RenWuShuXingTextSZ = Texts("Canvas/Buy/PlayershuxingPanel/FuJiashuzhi", 5);
        lottery.RenWuShuXingGongJIJItui = Texts("Canvas/Buy/PlayershuxingPanel/GongJiJiTui", 2);

        // The workbench with JianSAVE, and its three sword panels: stats (UI), in use (ZZSY), enhance (QH).
        Make("Canvas/QiangHuaUI", typeof(Animator), typeof(JianSAVE)).transform.localPosition = new Vector3(2000, 0, 0);
        var save = Get<JianSAVE>("Canvas/QiangHuaUI");
        save.DLqianghuatext = Get<Text>("Canvas/DiaoLuoTanChu/qianghuatext");
        save.DLgongjitext = Get<Text>("Canvas/DiaoLuoTanChu/SXText/ZGJshuzhi");
        save.DLjituitext = Get<Text>("Canvas/DiaoLuoTanChu/SXText/ZJTshuzhi");
        save.DLFJtext = Enumerable.Range(1, 5).Select(i => Get<Text>("Canvas/DiaoLuoTanChu/SXText/FJText" + i)).ToArray();
        save.DLFJshuzhitext = Enumerable.Range(1, 5).Select(i => Get<Text>("Canvas/DiaoLuoTanChu/SXText/FJText" + i + "/FJshuzhi" + i)).ToArray();
        // The chained assignment gives DLJianshen and Jianshen the same Image. The next line does
        // the same for the two Jianbing fields.
        save.DLJianshen = save.Jianshen = Get<Image>("Canvas/DiaoLuoTanChu/JianShenIM");
        save.DLJianbing = save.Jianbing = Get<Image>("Canvas/DiaoLuoTanChu/JianShenIM/JianBingIM");
        // JianUI and ZZSY must exist before SwordPanel makes children under them. QiangHuaUI
        // already exists.
        Make("Canvas/JianUI");
        Make("Canvas/ZZSY");
        (save.UIqianghuatext, save.UIgongjitext, save.UIjituitext, save.UIFJtext, save.UIFJshuzhitext, save.UIJianshen, save.UIJianbing) = SwordPanel("Canvas/JianUI");
        (save.ZZSYqianghuatext, save.ZZSYgongjitext, save.ZZSYjituitext, save.ZZSYFJtext, save.ZZSYFJshuzhitext, save.ZZSYJianshen, save.ZZSYJianbing) = SwordPanel("Canvas/ZZSY");
        (save.QHqianghuatext, save.QHgongjitext, save.QHjituitext, save.QHFJtext, save.QHFJshuzhitext, save.QHJianshen, save.QHJianbing) = SwordPanel("Canvas/QiangHuaUI");
        save.qianghuachenggongtext = Make("Canvas/QiangHuaUI/chenggongtext", typeof(Text)).GetComponent<Text>();
        (save.PlayerJianshen, save.PlayerJianbing) = (Engine.Get("Players/jianshen"), Engine.Get("Players/jianbing"));
        (save.JianshenRES, save.JianbingRES) = (lottery.JianshenRES, lottery.JianbingRES);
    }

    static (Text, Text, Text, Text[], Text[], Image, Image) SwordPanel(string path)
    {
        // Each single object still gets the suffix 0, so under Canvas/ZZSY the names are
        // qianghua0, gongji0, jitui0, FJ0 to FJ4, FJshuzhi0 to FJshuzhi4, Jianshen0 and Jianbing0.
        // The tuple order matches the field order at each caller.
        return (Texts(path + "/qianghua", 1)[0], Texts(path + "/gongji", 1)[0], Texts(path + "/jitui", 1)[0],
            Texts(path + "/FJ", 5), Texts(path + "/FJshuzhi", 5), Images(path + "/Jianshen", 1)[0], Images(path + "/Jianbing", 1)[0]);
    }

    /// <summary>Makes the object at PATH under its parent; under a Canvas it gets a RectTransform.</summary>
    static GameObject Make(string path, params Type[] components)
    {
        // The name is the text after the last slash. A path with no slash makes a root object.
        int slash = path.LastIndexOf('/');
        // Any path that begins with the text Canvas gets a RectTransform. Listing the type twice
        // does no harm, because the GameObject constructor makes one transform and skips
        // RectTransform when adding components.
        if (path.StartsWith("Canvas")) components = components.Append(typeof(RectTransform)).ToArray();
        var gameObject = new GameObject(path.Substring(slash + 1), components);
        if (slash < 0) return gameObject;
        // The parent must already exist. Engine.Get gives null for a missing path, and .transform
        // then throws NullReferenceException.
        gameObject.transform.SetParent(Engine.Get(path.Substring(0, slash)).transform);
        // SetParent keeps the world position, which is zero for a new object, and that leaves
        // minus the parent's position as the local offset. This line resets it so the child sits
        // at its parent's origin.
        gameObject.transform.localPosition = Vector3.zero;
        return gameObject;
    }

    /// <summary>
    /// Throws NullReferenceException if no object is at the path, and gives null if the object has
    /// no T.
    /// </summary>
    static T Get<T>(string path) where T : class { return Engine.Get(path).GetComponent<T>(); }
    static void Hide(CanvasGroup group) { (group.alpha, group.interactable, group.blocksRaycasts) = (0, false, false); }
    static Sprite[] Sprites(string name, int count) { return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray(); }
    static Text[] Texts(string path, int count) { return Enumerable.Range(0, count).Select(i => Make(path + i, typeof(Text)).GetComponent<Text>()).ToArray(); }
    static Image[] Images(string path, int count) { return Enumerable.Range(0, count).Select(i => Make(path + i, typeof(Image)).GetComponent<Image>()).ToArray(); }
}
