// Plays Unity's part: builds in code what the two scenes hold (engine scenes are not written as
// files) and registers them, so that Application.LoadLevel(0) and (1) load them.
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Scenes
    {
        /// <summary>Registers the scenes, loads the home scene and runs its first frame.</summary>
        public static void Start()
        {
            // Level 0 builds the home scene; every other index builds the run scene.
            SceneManager.loader = level => { if (level == 0) Home(); else Run(); };
            // LoadLevel only records the pending level; the scene is built at the end of the next
            // Engine.Frame.
            Application.LoadLevel(0);
            // The first frame has no behaviours yet and builds the home scene at its end, waking
            // it (Awake, OnEnable). The second frame runs the scene's Start and first Update
            // before any command is read.
            Commands.Frame();
            Commands.Frame();
        }

        public static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f, bool active = true, string tag = "Untagged")
        {
            var go = new GameObject(name) { tag = tag };
            if (parent != null) go.transform.SetParent(parent.transform);
            go.transform.localPosition = new Vector3(x, y, z);
            // Activation comes last. During a scene build Engine.building makes Activated and
            // Woken do nothing, so these objects get Awake only when Load wakes the active roots
            // after the build.
            go.SetActive(active);
            return go;
        }

        static GameObject Animal(string name, GameObject parent, float x = 0f, float z = 0f, bool active = true)
        {
            // Each animal gets an Animation and a BoxCollider and sits at y 0.
            GameObject animal = Make(name, parent, x, 0f, z, active);
            animal.AddComponent<Animation>();
            animal.AddComponent<BoxCollider>();
            return animal;
        }

        /// <summary>Gives each public GameObject, Text or Image field left empty an object of its name:
        /// GameObjects hidden, texts and images shown.</summary>
        static T Fill<T>(T component, GameObject under = null) where T : Component
        {
            // Fields already set are skipped, so hand-made objects must be assigned before Fill.
            // Only fields typed exactly GameObject, Text or Image are filled; arrays and other
            // types stay as they are.
            GameObject parent = under ?? component.gameObject;
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null) continue;
                // Filled GameObjects start hidden; filled Text and Image objects start shown.
                if (field.FieldType == typeof(GameObject)) field.SetValue(component, Make(field.Name, parent, active: false));
                else if (field.FieldType == typeof(Text)) field.SetValue(component, Make(field.Name, parent).AddComponent<Text>());
                else if (field.FieldType == typeof(Image)) field.SetValue(component, Make(field.Name, parent).AddComponent<Image>());
            }
            return component;
        }

        static void Home()
        {
            Fill(Make("SoundController").AddComponent<SoundController>());
            Make("Admanager").AddComponent<Admanager>();
            Make("InAppManager").AddComponent<InAppManager>();
            Make("IAPComboUI").AddComponent<IAPComboUI>();
            Make("Timer").AddComponent<Timer>();

            var home = Make("HomeSceneManager").AddComponent<HomeSceneManager>();
            GameObject ui = home.gameObject;
            home.HomeScreenCamera = Make("HomeScreenCamera", ui);
            home.MainPanel = Make("MainPanel", ui);
            home.soundbtnon = Make("soundbtnon", ui);
            home.RewardsPanel = Make("RewardsPanel", ui, active: false);
            home.closedGift = Make("closedGift", home.RewardsPanel);
            // With no controller asset, setting the bool Play_Once true is what moves this
            // Animator to Base.new.
            home.closedGift.AddComponent<Animator>().AddTransition("Play_Once", "Base.new");
            home.OpenedGift = Make("OpenedGift", home.RewardsPanel, active: false);
            home.MissionReward = Make("MissionReward", home.RewardsPanel).AddComponent<Text>();

            // The characters root starts hidden, so the focus and the carousel are inactive in the
            // hierarchy, and their behaviours get no Awake until characters is shown.
            home.characters = Make("characters", ui, active: false);
            GameObject carousel = Make("carousel", home.characters);
            var focus = Make("CharacterFocus", home.characters, z: 2f).AddComponent<playerSelection>();
            focus.characterParent = carousel;
            // The four carousel animals sit 2 from the centre: Dog ahead (z 2), Cat right (x 2),
            // Owl behind (z -2), Turtle left (x -2).
            GameObject dog = Animal("Dog", carousel, z: 2f), cat = Animal("Cat", carousel, x: 2f);
            GameObject owl = Animal("Owl", carousel, z: -2f), turtle = Animal("Turtle", carousel, x: -2f);
            // The array order (dog, cat, turtle, owl) differs from the placement order above.
            focus.animals = new[] { dog, cat, turtle, owl };
            Fill(home);
            // Fill(home) must come first: it makes the PlayerSelectionPanel that focus's empty
            // fields are hung under. If that panel were still null, they would hang under the
            // focus itself.
            Fill(focus, home.PlayerSelectionPanel);

            var display = Make("MainScreenPlayer").AddComponent<MainScreenPlayersDisplay>();
            display.MainScreenAnimals = new[] { Animal("dog", display.gameObject), Animal("cat", display.gameObject), Animal("owl", display.gameObject), Animal("turtle", display.gameObject) };
            // Made with no parent, so the friend is a root object at x 1.35, not a child of the
            // display.
            display.FriendToCollectBalloon = Animal("Friend", null, x: 1.35f);
            Fill(display);

            // Likewise, this relies on Fill(home) having made missionPanel.
            Fill(Make("Missions").AddComponent<Missions>(), home.missionPanel);
        }

        static void Run()
        {
            GameObject player = Make("Player");
            player.AddComponent<BoxCollider>();
            player.AddComponent<Rigidbody>();
            var control = player.AddComponent<playerController>();
            // Slot 0 is the player object itself; slots 1 to 4 are hidden animal children. The
            // Animation comes from slot 1, the Dog.
            control.animal = new[] { player, Animal("Dog", player, active: false), Animal("Cat", player, active: false), Animal("Owl", player, active: false), Animal("Turtle", player, active: false) };
            control.anim = control.animal[1].GetComponent<Animation>();
            control.animSpeed = 1f;
            control.Cape = Make("Cape", player, active: false);
            control.target = player.transform;
            var swipe = player.AddComponent<SwipeGesture>();
            // The camera is tagged MainCamera so that Camera.main finds it while it is active.
            GameObject camera = Make("Main Camera", player, 0f, 1.5f, -3f, tag: "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioSource>();
            var follow = camera.AddComponent<CameraController>();
            follow.Player = player;
            follow.target = player.transform;

            var environment = Make("Environment").AddComponent<EnvirnomentController>();
            // The track pieces hang under the environment's own object.
            GameObject track = environment.ParentEnvirnoment = environment.gameObject;
            // The pieces start at z 0 (scene1), 20 (scene3) and 40 (scene2), each 20 long.
            environment.scene1 = Make("scene1", track);
            var scene1 = environment.scene1.AddComponent<Scene1>();
            // The lane limits lie 0.6 either side of the centre.
            scene1.LeftLimit = Make("LeftLimit", environment.scene1, x: -0.6f);
            scene1.RightLimit = Make("RightLimit", environment.scene1, x: 0.6f);
            Piece(environment.scene1, "scene1collider", "trackcollider", "scene1front", 0f);
            environment.scene3 = Make("scene3", track, z: 20f);
            Piece(environment.scene3, "scene3collider", "trackcollider", "scene3front", 0f);
            // scene3 branches right at x 1 and scene2 branches left at x -1, each beside its
            // straight piece.
            Piece(environment.scene3, "scene3rightcollider", "righttrackcollider", "scene3right", 1f);
            // The turn detectors sit at z 18 within their piece, 2 before its end.
            Make("rightturnDetector", environment.scene3, z: 18f).AddComponent<BoxCollider>();
            swipe.rightDisableTurn = Make("rightDisableTurn", environment.scene3, x: 1f, z: 18f);
            swipe.rightDisableTurn.AddComponent<BoxCollider>();
            environment.scene2 = Make("scene2", track, z: 40f);
            Piece(environment.scene2, "scene2collider", "trackcollider", "scene2front", 0f);
            Piece(environment.scene2, "scene2leftcollider", "lefttrackcollider", "scene2left", -1f);
            Make("turnDetector", environment.scene2, z: 18f).AddComponent<BoxCollider>();
            Make("disableTurn", environment.scene2, z: 19f).AddComponent<BoxCollider>();
            swipe.leftDisableTurn = Make("leftDisableTurn", environment.scene2, x: -1f, z: 18f);
            swipe.leftDisableTurn.AddComponent<BoxCollider>();

            var balloons = Make("BalloonController").AddComponent<BalloonController>();
            balloons.Initialposition = Make("Initialposition", player, z: 20f);
            GameObject balloon = Make("balloon", tag: "balloon");
            balloon.AddComponent<balloonDestroyer>();
            GameObject barrier = Make("barrier", tag: "Barrier");
            var accidents = barrier.AddComponent<balloonDestroyer>();
            accidents.AccidentColliderOnbarrierLeft = Make("AccidentColliderLeft", barrier, x: -0.3f, active: false, tag: "Barrier");
            accidents.AccidentColliderOnbarrierRight = Make("AccidentColliderRight", barrier, x: 0.3f, active: false, tag: "Barrier");
            // Prefab takes the balloon and the barrier, with their children, out of the scene
            // list. Load's wake pass after the build then skips them, so they serve only as
            // templates.
            balloons.balloonFormation = new[] { Engine.Prefab(balloon) };
            balloons.obstacles = new[] { Engine.Prefab(barrier) };

            var cars = Make("CarsController").AddComponent<CarsController>();
            cars.CarInitialposition = Make("CarInitialposition", player, z: 10f);
            cars.carParent = Make("Cars");
            // Twelve hidden cars tagged HitByCar, each with a destroyer, all under Cars.
            cars.cars = new GameObject[12];
            for (int i = 0; i < cars.cars.Length; i++)
            {
                cars.cars[i] = Make("car" + i, cars.carParent, active: false, tag: "HitByCar");
                cars.cars[i].AddComponent<destroyer>();
            }

            Fill(Make("ScoreManager").AddComponent<ScoreManager>());
            var hud = Make("UImanager").AddComponent<UImanager>();
            hud.home = Make("home", hud.gameObject);
            hud.maincamera = camera;
            hud.PowerUpBar = Make("PowerUpBar", hud.gameObject, active: false);
            hud.MiddleRedBar = Make("MiddleRedBar", hud.PowerUpBar).AddComponent<Image>();
            hud.gameover_scene = Make("gameover_scene", active: false);
            // Made as "defeated dog", "defeated cat", "defeated owl" and "defeated turtle" under
            // the hidden gameover_scene.
            hud.defeated_Animals = new[] { "dog", "cat", "owl", "turtle" }.Select(n => Make("defeated " + n, hud.gameover_scene, active: false)).ToArray();
            hud.tutorials = new[] { "hint left right", "hint jump", "hint slide", "hint turn" }.Select(n => Make(n, hud.gameObject, active: false)).ToArray();
            Fill(hud);
            Make("GameController").AddComponent<GameController>();

            var powerUps = Make("PowerUps").AddComponent<PowerUps>();
            // Nine power-ups: the five kinds, then the first four again. They are placed at z 30 +
            // 2i, so 30, 32, … up to 46.
            string[] names = { "2X item", "immortal", "speedBooster", "Cape_powerup_icon", "jumper_spring", "2X item", "immortal", "speedBooster", "Cape_powerup_icon" };
            powerUps.Power_Ups = names.Select((n, i) => Make(n, powerUps.gameObject, z: 30f + 2f * i, active: false)).ToArray();
            foreach (GameObject powerUp in powerUps.Power_Ups) powerUp.AddComponent<deactivatingPowerUps>();
            powerUps.placeOfinstantiatingPowerUp = powerUps.gameObject;

            var animals = Make("MovingAnimals", z: 70f).AddComponent<MOving_Animals>();
            animals.movingCharacters = Enumerable.Range(0, 4).Select(i => Make("movingAnimal" + i, animals.gameObject, active: false)).ToArray();
            var sewer = Make("Sewer", z: 230f).AddComponent<sewerageFriendDisplay>();
            sewer.Swerage_Characters = Enumerable.Range(0, 3).Select(i => Make("sewerFriend" + i, sewer.gameObject, active: false)).ToArray();

            var word = Make("MakeAWord").AddComponent<MakeAWord>();
            word.MakeAword = Make("MakeAword", word.gameObject).AddComponent<Text>();
            // All five letters share this one material.
            var letters = new Material();
            for (int i = 0; i < 5; i++)
            {
                // Each letter is a LetterHolder > Letter > CharaterToCollect chain at z 50, 90,
                // 130, 170 and 210.
                GameObject letter = Make("CharaterToCollect", Make("Letter", Make("LetterHolder", z: 50f + 40f * i)));
                letter.AddComponent<Renderer>().sharedMaterial = letters;
                // Each pass overwrites the field, so it ends as the last letter made, at z 210.
                word.characterOfWord = letter;
            }
            // XMLParsing's Start, run in the first frame after the load, reads Words through
            // Resources.Load.
            Make("XMLParsing").AddComponent<XMLParsing>();
            // A root object tagged FriendCollected at z 25, with no components.
            Make("Friend", z: 25f, tag: "FriendCollected");
        }

        // A track collider with its end point as child 0, 20 ahead of the piece's start.
        static void Piece(GameObject scene, string collider, string tag, string endPoint, float x)
        {
            GameObject trigger = Make(collider, scene, x, 0f, 15f, tag: tag);
            trigger.AddComponent<BoxCollider>();
            Make(endPoint, trigger, 0f, 0f, 5f);
        }
    }
}
