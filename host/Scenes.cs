// The game's scene files, written as code: builds the main scene and the PhotoTool scene from the
// game's own classes, sets their fields and wires the scene's button calls. Objects are named
// after the field that holds them; fonts and sprites are blank named placeholders; prefabs wait
// under an inactive holder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene tree in code; every object carries a RectTransform, and fields are filled
/// right after the objects they point to are made.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set by MainScene and PhotoToolScene before anything goes under it, so Warning, Quiz and
    /// Ranking's row templates must run after that assignment.
    /// </summary>
    static Transform prefabs;

    /// <summary>
    /// Components are added after the object is parented, in the order given.
    /// </summary>
    static GameObject Obj(string name, Transform parent, params Type[] types)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(parent);
        foreach (Type t in types) g.AddComponent(t);
        return g;
    }

    static T Add<T>(string name, Transform parent) where T : Component => Obj(name, parent, typeof(T)).GetComponent<T>();

    /// <summary>
    /// Returns the same object so the call can wrap the one that creates it.
    /// </summary>
    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// A sprite with no image, only the name the screen listing prints.
    /// </summary>
    static Sprite Spr(string name) => new Sprite { name = name };

    /// <summary>
    /// Numbered from zero: Sprites("avatar", 3) gives avatar0, avatar1 and avatar2.
    /// </summary>
    static List<Sprite> Sprites(string prefix, int count) => Enumerable.Range(0, count).Select(i => Spr(prefix + i)).ToList();

    /// <summary>
    /// With a key the label also gets a LocalizedText holding that key; without one its text is
    /// left to code.
    /// </summary>
    static TextMeshProUGUI Label(string name, Transform parent, string key = null)
    {
        TextMeshProUGUI t = Add<TextMeshProUGUI>(name, parent);
        if (key != null) t.gameObject.AddComponent<LocalizedText>().key = key;
        return t;
    }

    static Image Img(string name, Transform parent, Sprite sprite = null)
    {
        Image i = Add<Image>(name, parent);
        i.sprite = sprite;
        return i;
    }

    /// <summary>
    /// The Image goes on before the Button; a key adds a child label named "label", and a call is
    /// stored as a persistent onClick listener.
    /// </summary>
    static Button Btn(string name, Transform parent, string key = null, UnityAction call = null)
    {
        Button b = Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        if (key != null) Label("label", b.transform, key);
        if (call != null) b.onClick.AddPersistentListener(call);
        return b;
    }

    /// <summary>Sets a field, private ones too, as the engine's loader does; null lists start empty.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Only public fields are seen; each generic-typed one still null gets a fresh instance from
    /// its parameterless constructor, so this must run before anything is added to those lists.
    /// </summary>
    static T Lists<T>(T target)
    {
        foreach (FieldInfo f in target.GetType().GetFields().Where(f => f.FieldType.IsGenericType && f.GetValue(target) == null))
            f.SetValue(target, Activator.CreateInstance(f.FieldType));
        return target;
    }

    /// <summary>
    /// The caption takes the first option, or "" when there are none. The nesting template, content
    /// with a VerticalLayoutGroup, item, itemText is walked upward from itemText in Ranking, so its
    /// depth must stay.
    /// </summary>
    static TMP_Dropdown Dropdown(string name, Transform parent, IEnumerable<string> options)
    {
        TMP_Dropdown d = Add<TMP_Dropdown>(name, parent);
        d.options = options.Select(o => new TMP_Dropdown.OptionData(o)).ToList();
        d.captionText = Label("caption", d.transform);
        d.captionText.text = d.options.FirstOrDefault()?.text ?? "";
        GameObject template = Hidden(Obj("template", d.transform));
        d.itemText = Label("itemText", Obj("item", Obj("content", template.transform, typeof(VerticalLayoutGroup)).transform).transform);
        return d;
    }

    /// <summary>
    /// Two buttons give close and confirm, three add cancel; the name and key arrays hold three
    /// entries, which caps the count.
    /// </summary>
    static GameObject Warning(string name, int buttons)
    {
        GameObject w = Obj(name, prefabs, typeof(Image));
        Label("text", w.transform);
        string[] names = { "close", "confirm", "cancel" };
        string[] keys = { "close", "yes", "no" };
        for (int i = 0; i < buttons; i++) Btn(names[i], w.transform, keys[i]);
        return w;
    }

    public static void MainScene()
    {
        // The root stays inactive while the tree and its fields are assembled and is switched on
        // near the end.
        GameObject scene = Hidden(new GameObject("Scene", typeof(RectTransform)));
        Transform canvas = Obj("Canvas", scene.transform, typeof(Canvas), typeof(GameSaveLoad), typeof(dreamloLeaderBoard)).transform;
        prefabs = Hidden(Obj("prefabs", scene.transform)).transform;
        Obj("camera", canvas, typeof(CamScript));
        // The splash object holds the LocalizationManager with its three named fonts and a
        // SpalshScreenQIText whose text is a child label.
        LocalizationManager lm = Add<LocalizationManager>("splash", canvas);
        lm.normal = new TMP_FontAsset { name = "normal" };
        lm.arabic = new TMP_FontAsset { name = "arabic" };
        lm.chinese = new TMP_FontAsset { name = "chinese" };
        lm.gameObject.AddComponent<SpalshScreenQIText>().text = Label("text", lm.transform);

        // game and menu start hidden; game is enabled only after the splash frame below.
        GameObject game = Hidden(Obj("game", canvas));
        GameObject menu = Hidden(Obj("menu", game.transform, typeof(Image)));
        MainMenu mm = menu.AddComponent<MainMenu>();
        StartMenu sm = Add<StartMenu>("startmenu", game.transform);
        // One avatar list is shared by the top bar, the ranking panel, the store's mini bar and
        // the profile faces.
        List<Sprite> avatars = Sprites("avatar", 3);

        TopInfo top = Add<TopInfo>("topinfo", menu.transform);
        top.nameImage = Img("nameImage", top.transform);
        top.nametxt = Add<Text>("nametxt", top.transform);
        top.qi = Label("qi", top.transform);
        top.backinfo = Btn("backinfo", top.transform, "profile", top.BackInfo);
        top.Avatars = avatars;
        top.sm = sm;

        LaguageManager lang = Add<LaguageManager>("languages", menu.transform);
        lang.langs = new List<string> { "en", "fr", "pt", "es", "ar", "ma" };
        // One button per language code, buts0 to buts5, each with a flag child whose sprite
        // carries the code, such as flag_fr.
        lang.buts = lang.langs.Select((l, i) =>
        {
            Button b = Btn("buts" + i, lang.transform);
            Img("flag", b.transform, Spr("flag_" + l));
            return b;
        }).ToList();
        lang.main = Btn("main", lang.transform);
        Img("flag", lang.main.transform);

        // Each start button's onClick calls the MainMenu method named beside it.
        mm.StartTests = new List<Button> { Btn("StartTests0", menu.transform, "test1", mm.StartTest1), Btn("StartTests1", menu.transform, "test2", mm.StartTest2), Btn("StartTests2", menu.transform, "training", mm.StartTraining) };
        mm.rt1 = Btn("rt1", menu.transform, "review1", mm.StartReponse1);
        mm.rt2 = Btn("rt2", menu.transform, "review2", mm.StartReponse2);
        mm.main = Spr("main");
        mm.main2 = Spr("main2");
        mm.rank = Spr("rank");
        mm.rank2 = Spr("rank2");
        mm.shop = Spr("shop");
        mm.shop2 = Spr("shop2");
        // warningpanel1 has close and confirm; warningpanel2 also has cancel and goes to Quiz,
        // which hands it to both quiz managers and the end panel.
        mm.warningpanel1 = Warning("warningpanel1", 2);
        mm.warningpanel2 = Warning("warningpanel2", 3);
        // Ranking and Store go under the hidden menu, while Quiz builds under prefabs.
        mm.rp = Ranking(menu.transform, avatars);
        mm.sp = Store(menu.transform, avatars);
        mm.qp = Quiz(mm.warningpanel2);
        mm.b1 = Btn("b1", menu.transform, "menu_test");
        mm.b1.image.sprite = mm.main;
        mm.b2 = Btn("b2", menu.transform, "menu_ranking");
        mm.b2.image.sprite = mm.rank2;
        mm.b3 = Btn("b3", menu.transform, "menu_store", mm.Gotostore);
        mm.b3.image.sprite = mm.shop2;

        sm.menu = menu;
        // Reads the store panel's Purchaser, so Store must have run first.
        sm.pur = mm.sp.GetComponent<Purchaser>();
        Btn("start", sm.transform, "tap_start", sm.OnClick);
        sm.pref = Hidden(Obj("pref", sm.transform, typeof(Image)));
        Label("title", sm.pref.transform, "profile");
        sm.myname = Add<InputField>("myname", sm.pref.transform);
        Button[] faces = new Button[3];
        // Faces are made for indices 1 and 2 only, so Avatar1 shows avatar1 and Avatar2 shows
        // avatar2; each sits in a holder inside a disabled frame image with the selected sprite.
        for (int k = 1; k < 3; k++)
        {
            Image frame = Img("avatarframe" + k, sm.pref.transform, Spr("selected"));
            frame.enabled = false;
            faces[k] = Btn("Avatar" + k, Obj("avatarholder" + k, frame.transform).transform);
            faces[k].image.sprite = avatars[k];
        }
        sm.Avatar1 = faces[1];
        sm.Avatar2 = faces[2];
        // Options run 1 to 31 and 1 to 12; dd3 starts with no options and an empty caption.
        sm.dd1 = Dropdown("dd1", sm.pref.transform, Enumerable.Range(1, 31).Select(d => d.ToString()));
        sm.dd2 = Dropdown("dd2", sm.pref.transform, Enumerable.Range(1, 12).Select(m => m.ToString()));
        sm.dd3 = Dropdown("dd3", sm.pref.transform, new string[0]);
        Btn("validate", sm.pref.transform, "validate", sm.OnValidatePref);

        // The splash part runs its first frame, which loads the table, before any label reads it.
        scene.SetActive(true);
        PlayerLoop.Frame();
        game.SetActive(true);
    }

    /// <summary>
    /// The panel starts hidden; its two row templates go under prefabs instead.
    /// </summary>
    static GameObject Ranking(Transform parent, List<Sprite> avatars)
    {
        GameObject panel = Hidden(Obj("rp", parent, typeof(Image)));
        RankingPanel rp = panel.AddComponent<RankingPanel>();
        rp.Avatars = avatars;
        rp.Myavatar = Img("Myavatar", panel.transform);
        rp.myname = Label("myname", panel.transform);
        rp.myqi = Label("myqi", panel.transform);
        rp.myper = Label("myper", panel.transform);
        rp.myrank = Label("myrank", panel.transform);
        rp.celebbtn = Btn("celebbtn", panel.transform, "celebrities").gameObject;
        // A persistent call that passes 0 to SetCelebrities on each click.
        rp.celebbtn.GetComponent<Button>().onClick.AddPersistentListener(new UnityAction<int>(rp.SetCelebrities), 0);
        rp.globalbtn = Btn("globalbtn", panel.transform, "global", rp.SetGlobal).gameObject;
        Img("underline", rp.celebbtn.transform);
        Img("underline", rp.globalbtn.transform);
        rp.label = Label("label", panel.transform);
        // Nine blank options; TranslateJobs on the same object is handed this dropdown.
        rp.dd = Dropdown("dd", panel.transform, Enumerable.Repeat("", 9));
        rp.dd.gameObject.AddComponent<TranslateJobs>().dd = rp.dd;
        Scaledd scaledd = rp.dd.gameObject.AddComponent<Scaledd>();
        // Scaledd's private fields get the item, the content's VerticalLayoutGroup and the
        // template, reached by walking up from itemText along the nesting Dropdown builds.
        Set(scaledd, "enfantitem", rp.dd.itemText.transform.parent);
        Set(scaledd, "vlgcontent", rp.dd.itemText.transform.parent.parent.GetComponent<VerticalLayoutGroup>());
        Set(scaledd, "parenttemplate", rp.dd.itemText.transform.parent.parent.parent);
        // The chain runs scroll, viewport, parent; the cast to RectTransform holds because Obj
        // gives every object one.
        ScrollRect scroll = Obj("scroll", panel.transform, typeof(ScrollRect), typeof(ScrollEnable)).GetComponent<ScrollRect>();
        rp.parent = Obj("parent", Obj("viewport", scroll.transform).transform).transform;
        scroll.content = (RectTransform)rp.parent;
        // One ScrollButton per direction, both driving the same ScrollRect.
        foreach (string name in new[] { "up", "down" })
        {
            ScrollButton b = Obj(name, panel.transform, typeof(Image), typeof(ScrollButton)).GetComponent<ScrollButton>();
            b.up = name == "up";
            b.Sw = scroll;
        }
        // celebr and otherr get the same layout and differ only in which RankingPanel field holds
        // them.
        foreach (string name in new[] { "celebr", "otherr" })
        {
            Ranking r = Obj(name, prefabs, typeof(Image), typeof(Ranking)).GetComponent<Ranking>();
            r.classement = Label("classement", r.transform);
            r.img = Img("img", r.transform);
            r.nom = Add<Text>("nom", r.transform);
            r.qi = Label("qi", r.transform);
            r.per = Label("per", r.transform);
            if (name == "celebr") rp.celebr = r.gameObject;
            else rp.otherr = r.gameObject;
        }
        return panel;
    }

    /// <summary>
    /// The panel starts hidden; buy and restore call the Purchaser, while Enigmabutton,
    /// Jaltedorbutton and Dppbutton get no listener here.
    /// </summary>
    static GameObject Store(Transform parent, List<Sprite> avatars)
    {
        GameObject panel = Hidden(Obj("sp", parent, typeof(Image)));
        Purchaser pur = panel.AddComponent<Purchaser>();
        MiniTopinfo mini = Add<MiniTopinfo>("minitopinfo", panel.transform);
        mini.nameImage = Img("nameImage", mini.transform);
        mini.nametxt = Add<Text>("nametxt", mini.transform);
        mini.Avatars = avatars;
        pur.bought = Label("bought", panel.transform, "premium_active").gameObject;
        pur.pasbought = Label("pasbought", panel.transform, "premium_pitch").gameObject;
        pur.tmprice = Label("tmprice", panel.transform);
        Btn("buy", panel.transform, "buy", pur.BuyNonConsumable);
        Btn("restore", panel.transform, "restore", pur.RestorePurchases);
        pur.Enigmabutton = Btn("Enigmabutton", panel.transform, "more_games");
        pur.Jaltedorbutton = Btn("Jaltedorbutton", panel.transform, "studio");
        pur.Dppbutton = Btn("Dppbutton", panel.transform, "reset_data");
        return panel;
    }

    /// <summary>
    /// The quiz is a template under prefabs with a QuizzManager and a disabled QuizzManager21 on
    /// one object; both receive every entry of the shared table.
    /// </summary>
    static GameObject Quiz(GameObject warningpanel)
    {
        GameObject q = Obj("qp", prefabs, typeof(Image));
        QuizzManager qm = q.AddComponent<QuizzManager>();
        // Lists fills QuizzManager21's list fields before the loops below add to them.
        QuizzManager21 qm21 = Lists(q.AddComponent<QuizzManager21>());
        qm21.enabled = false;
        qm21.filenames = new List<string> { "questions1", "questions2" };
        Image timer = Img("timer", q.transform, Spr("timer"));
        // Each key must name a field on both QuizzManager and QuizzManager21, since the final loop
        // sets every entry on each through Set, which throws on a missing field.
        Dictionary<string, object> shared = new Dictionary<string, object>
        {
            ["clockimage"] = Img("clockimage", timer.transform, Spr("clock")),
            ["timetxt"] = Label("timetxt", timer.transform),
            ["qsttxt"] = Label("qsttxt", q.transform),
            ["qsttxt2"] = Label("qsttxt2", q.transform),
            ["cadrenormal"] = Spr("cadrenormal"),
            ["cadreselec"] = Spr("cadreselec"),
            ["cadrejuste"] = Spr("cadrejuste"),
            ["cadrefalse"] = Spr("cadrefalse"),
            ["qpSprite"] = Sprites("qpSprite", 4),
            ["warningpanel"] = warningpanel,
        };
        Transform grid = Obj("questiongrid", q.transform).transform;
        // Eight question images, each with its own label, so index i of questions matches index i
        // of questionsText.
        for (int i = 0; i < 8; i++)
        {
            qm21.questions.Add(Img("questions" + i, grid));
            qm21.questionsText.Add(Label("questionsText" + i, qm21.questions[i].transform));
        }
        SmartQuestionDealer dealer = Lists(Add<SmartQuestionDealer>("training", q.transform));
        // Thirty-six sprites, matching the 0 to 35 range SmartQuestionDavid draws its Triplet
        // sprite indices from.
        dealer.sprites = Sprites("shape", 36);
        dealer.cadre = (Sprite)shared["cadrenormal"];
        dealer.cluegrid = Add<GridLayoutGroup>("cluegrid", dealer.transform);
        // The eight clue cells are made before the eight answer cells, so every dealer list holds
        // clues at 0 to 7 and answers at 8 to 15, the order PutQuestion reads.
        for (int i = 0; i < 8; i++) Cell(dealer, Obj("clues" + i, dealer.cluegrid.transform).transform);
        dealer.balance = Balance("balance", dealer.transform);
        dealer.balance2 = Balance("balance2", dealer.transform);
        Transform answers = Obj("answergrid", q.transform).transform;
        List<Button> buttons = new List<Button>();
        for (int i = 0; i < 8; i++)
        {
            // Each answer frame is both a dealer cell and the parent of a button whose child image
            // and label become an answer slot of QuizzManager21.
            Image frame = Img("frame" + i, answers, dealer.cadre);
            Cell(dealer, frame.transform);
            buttons.Add(Btn("buttons" + i, frame.transform));
            qm21.reponses.Add(Img("reponses" + i, buttons[i].transform));
            qm21.reponsesText.Add(Label("reponsesText" + i, qm21.reponses[i].transform));
        }
        // One MinSize per list, placed on its first label and given the whole list plus an empty
        // second list.
        foreach (List<TextMeshProUGUI> texts in new[] { qm21.questionsText, qm21.reponsesText })
        {
            MinSize size = texts[0].gameObject.AddComponent<MinSize>();
            size.tmp = texts;
            size.tmpesclave = new List<TextMeshProUGUI>();
        }
        // Entered after the loops above, but still before the final loop copies the table to both
        // managers.
        shared["buttons"] = buttons;
        shared["rarrow"] = Btn("rarrow", q.transform, "next");
        shared["larrow"] = Btn("larrow", q.transform, "previous");
        shared["lstqst"] = Btn("lstqst", q.transform, "list");
        shared["Reponse"] = Btn("Reponse", q.transform, "hint");
        shared["suivant"] = Btn("suivant", q.transform, "next");
        shared["quit"] = Btn("quit", q.transform, "quit");
        shared["boutonquizz"] = Btn("boutonquizz", q.transform);
        // next calls SetQuestion2 and starts hidden.
        qm.next = Btn("next", q.transform, "next", qm.SetQuestion2);
        qm.next.gameObject.SetActive(false);
        qm.smqd = dealer;

        // End panel template with a 600 by 400 Gaussian area; Bar is a separate template under
        // prefabs.
        GameObject ep = Obj("EP", prefabs, typeof(Image));
        EndPanel e = ep.AddComponent<EndPanel>();
        e.GaussianParent = (RectTransform)Obj("GaussianParent", ep.transform).transform;
        e.GaussianParent.sizeDelta = new Vector2(600, 400);
        e.Bar = Obj("Bar", prefabs, typeof(Image)).transform;
        e.scoreText = Label("scoreText", ep.transform);
        e.endText = Label("endText", ep.transform);
        e.qiman = Img("qiman", ep.transform);
        e.QImen = Sprites("qiman", 3);
        e.line = Img("line", ep.transform).gameObject;
        e.grad = Img("grad", ep.transform).gameObject;
        e.end = Btn("end", ep.transform, "close");
        e.goodanswers = Btn("goodanswers", ep.transform, "answers");
        // The end panel shares warningpanel2 with the quiz managers.
        e.warningpanel = warningpanel;
        e.ss = Add<ShareScript>("share", ep.transform);
        e.ss.Sharefb = Btn("Sharefb", e.ss.transform, "facebook");
        e.ss.Sharetwitter = Btn("Sharetwitter", e.ss.transform, "twitter");
        e.ss.Shareinsta = Btn("Shareinsta", e.ss.transform, "photo");
        shared["EP"] = ep;

        // The hint panel's close button calls Onclick on the panel's own Destroy component.
        GameObject hint = Obj("ReponsePanel", prefabs, typeof(Image), typeof(Destroy));
        Label("text", hint.transform);
        Btn("close", hint.transform, "close", hint.GetComponent<Destroy>().Onclick);
        qm21.ReponsePanel = hint;

        // The question list panel holds a 600 by 900 grid with both a GridLayoutGroup and a
        // SmartLayoutGroup, the latter given the former as gr.
        GameObject list = Obj("questionpanel", prefabs, typeof(Image));
        SmartLayoutGroup layout = Obj("grid", list.transform, typeof(GridLayoutGroup), typeof(SmartLayoutGroup)).GetComponent<SmartLayoutGroup>();
        ((RectTransform)layout.transform).sizeDelta = new Vector2(600, 900);
        layout.gr = layout.GetComponent<GridLayoutGroup>();
        layout.i = 5;
        layout.j = 8;
        shared["questionpanel"] = list;
        // Template for one entry of the question list: a Button with a number label and two
        // images.
        GameObject tile = Obj("questioninfo", prefabs, typeof(Image), typeof(Button));
        Label("number", tile.transform);
        Img("frame", tile.transform);
        Img("state", tile.transform);
        shared["questioninfo"] = tile;

        // Runs last, once every entry exists; Set reaches private fields too, so either manager
        // may declare them non-public.
        foreach (KeyValuePair<string, object> field in shared)
        {
            Set(qm, field.Key, field.Value);
            Set(qm21, field.Key, field.Value);
        }
        return q;
    }

    /// <summary>One clue or answer cell of the training screen, with a part for each kind of question.</summary>
    static void Cell(SmartQuestionDealer dealer, Transform cell)
    {
        // Each call appends one entry to every dealer list, keeping them aligned, so after all
        // sixteen calls index c is the same cell in every list. Number, area, sun, square and
        // triplet start inactive; PutQuestion turns on what a question needs.
        dealer.numbers.Add(Label("number", cell));
        dealer.areas.Add(Img("area", cell));
        // Three shape images share the area as parent, so a translation question can place up to
        // three shapes in one cell.
        dealer.shapes.Add(Img("shape", dealer.areas.Last().transform));
        dealer.shapes2.Add(Img("shape2", dealer.areas.Last().transform));
        dealer.shapes3.Add(Img("shape3", dealer.areas.Last().transform));
        SunStuff sun = Add<SunStuff>("sun", cell);
        // Eight rays, the cycle SmartQuestionDavid uses for display 0.
        sun.nbrayons = 8;
        sun.rayon = Img("rayon", sun.transform, Spr("ray")).gameObject;
        dealer.suns.Add(sun);
        Square4by4 square = Add<Square4by4>("square", cell);
        // Sixteen cells, matching the sixteen positions SmartQuestionDavid uses for display 1.
        square.imgs = Enumerable.Range(0, 16).Select(k => Img("cell" + k, square.transform)).ToList();
        square.empty = Spr("empty");
        square.full = Spr("full");
        square.full2 = Spr("full2");
        square.full3 = Spr("full3");
        dealer.squares.Add(square);
        Triplet triplet = Add<Triplet>("triplet", cell);
        // Three images, one for each sprite SmartQuestionDealer passes to Triplet.Init.
        triplet.images = Enumerable.Range(0, 3).Select(k => Img("images" + k, triplet.transform)).ToList();
        triplet.Top = Img("Top", triplet.transform, Spr("top"));
        triplet.Bottom = Img("Bottom", triplet.transform, Spr("bottom"));
        dealer.triplets.Add(triplet);
        foreach (GameObject part in new[] { dealer.numbers.Last().gameObject, dealer.areas.Last().gameObject, sun.gameObject, square.gameObject, triplet.gameObject })
            part.SetActive(false);
    }

    /// <summary>
    /// Starts hidden; six slots per side cover the most shapes SmartQuestionBalance puts on one
    /// side, and there are four weight sprites, as many as the shape values 0 to 3 its clues use.
    /// </summary>
    static BalanceScript Balance(string name, Transform parent)
    {
        BalanceScript b = Add<BalanceScript>(name, parent);
        b.gameObject.SetActive(false);
        b.coteA = Enumerable.Range(0, 6).Select(k => Img("coteA" + k, b.transform)).ToList();
        b.coteB = Enumerable.Range(0, 6).Select(k => Img("coteB" + k, b.transform)).ToList();
        b.sprites = Sprites("weight", 4);
        return b;
    }

    /// <summary>
    /// Gives prefabs a new holder for this scene and returns the root still inactive, for
    /// Player.Load to activate.
    /// </summary>
    public static GameObject PhotoToolScene()
    {
        GameObject scene = Hidden(new GameObject("Scene", typeof(RectTransform)));
        prefabs = Hidden(Obj("prefabs", scene.transform)).transform;
        global::PhotoTool tool = Add<global::PhotoTool>("phototool", Obj("Canvas", scene.transform, typeof(Canvas)).transform);
        tool.GaussianParent = (RectTransform)Obj("GaussianParent", tool.transform).transform;
        tool.GaussianParent.sizeDelta = new Vector2(600, 400);
        tool.Bar = Obj("Bar", prefabs, typeof(Image)).transform;
        tool.scoreText = Label("scoreText", tool.transform);
        tool.line = Img("line", tool.transform).gameObject;
        tool.grad = Img("grad", tool.transform).gameObject;
        tool.QImen = Sprites("qiman", 3);
        tool.qiman = Img("qiman", tool.transform);
        return scene;
    }
}
