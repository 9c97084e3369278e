/*
 * Builds scene 0 in code for the host: a camera, the managers, two falling hands with arm, finger
 * and leg lines, a dumbbell kept between the hands, a head with eyes, the UI and the shop.
 * Host.LoadScene runs Build before it sends Awake, so every field set here is in place when any
 * script's Awake runs. The static fields are reassigned on each load, so Program and the tests
 * always reach the current scene's objects through them.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStub;

/// <summary>
/// Scene 0 built in code, as the engine's scene file would hold it: every script of src/ placed and wired with plain
/// values, blank named sprites for the art. Objects come in the order in which each script finds what it reads.
/// </summary>
public static class Scene0
{
    public static dumbbell bar;
    public static UIManager ui;
    public static shopManager shop;
    public static attachToArm held;
    public static finger leftFinger;
    public static armOriginal leftLeg;
    public static eyeLookAt leftEye;

    static GameObject Place(string name, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Two keys, at t 0 and 1; with the stub's eased curve, Width(0.5f, 0.3f) gives 0.4 at t 0.5.
    /// </summary>
    static AnimationCurve Width(float start, float end) => new AnimationCurve(new Keyframe(0, start), new Keyframe(1, end));

    static limbcontroller Hand(string name, float x, int touchID)
    {
        // Hands start at y -1.5, the dumbbell's height and the bottom of the lift; the Rigidbody2D
        // puts them under the host's gravity every frame.
        GameObject hand = Place(name, x, -1.5f);
        hand.AddComponent<Rigidbody2D>();
        limbcontroller limb = hand.AddComponent<limbcontroller>();
        // 0 for the left hand, 1 for the right.
        limb.touchID = touchID;
        return limb;
    }

    /// <summary>A script that draws itself through a LineRenderer on its own object.</summary>
    static T Line<T>(string name) where T : Component, new()
    {
        GameObject o = new GameObject(name);
        o.AddComponent<LineRenderer>();
        return o.AddComponent<T>();
    }

    static arm Arm(string name, Transform shoulder, Transform hand, float direction)
    {
        arm a = Line<arm>(name);
        a.controller_1 = shoulder;
        a.controller_2 = hand;
        a.armLength = 3;
        a.widthCurve = Width(0.5f, 0.3f);
        a.colliders = true;
        a.bendClosed = 0.5f;
        a.bendOpen = 0.1f;
        a.direction = direction;
        return a;
    }

    static finger Finger(string name, Transform hand, Transform bar)
    {
        finger f = Line<finger>(name);
        f.p1 = hand;
        f.p2 = bar;
        f.armLength = 1;
        f.widthCurve = Width(0.1f, 0.1f);
        f.f1 = 0;
        f.f2 = 90;
        f.knuckleHeight = 0.5f;
        return f;
    }

    static armOriginal Leg(string name, float x)
    {
        armOriginal leg = Line<armOriginal>(name);
        leg.p1 = Place(name + " hip", x, -2.5f).transform;
        // The foot sits out at 1.5 times the hip's x and 2.3 units below it, e.g. a hip at -0.5
        // gives a foot at -0.75.
        leg.p2 = Place(name + " foot", x * 1.5f, -4.8f).transform;
        leg.armLength = 3;
        leg.widthCurve = Width(0.6f, 0.4f);
        leg.colliders = true;
        leg.autoRotate = true;
        return leg;
    }

    static T UI<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Each item's hair sprite is a blank sprite named after the item, and that name is what
    /// Program.Screen prints as the hair.
    /// </summary>
    static shopItem Item(string name, int cost) => new shopItem { name = name, cost = cost, hairSprite = new Sprite { name = name } };

    public static void Build()
    {
        // The camera sits at the origin, which the stub's ScreenToWorldPoint adds to every
        // converted touch.
        GameObject camera = Place("Main Camera", 0, 0);
        camera.AddComponent<Camera>();
        cameraColourLerp colours = camera.AddComponent<cameraColourLerp>();
        colours.color1 = new Color(0.2f, 0.4f, 0.8f);
        colours.color2 = new Color(0.9f, 0.5f, 0.3f);
        colours.color3 = new Color(0.1f, 0.1f, 0.3f);

        GameObject managers = new GameObject("Managers");
        gameManager game = managers.AddComponent<gameManager>();
        inputManager input = managers.AddComponent<inputManager>();
        managers.AddComponent<AutoSave>();

        limbcontroller left = Hand("Left hand", -1.5f, 0), right = Hand("Right hand", 1.5f, 1);
        arm leftArm = Arm("Left arm", Place("Left shoulder", -1.2f, 1).transform, left.transform, -1);
        arm rightArm = Arm("Right arm", Place("Right shoulder", 1.2f, 1).transform, right.transform, 1);
        held = new GameObject("Wristband").AddComponent<attachToArm>();
        held.arm = leftArm;
        // The tests expect the wristband halfway between points 15 and 16 of the left arm's line.
        held.point = 15;
        held.t = 0.5f;

        GameObject weight = Place("Dumbbell", 0, -1.5f);
        leftFinger = Finger("Left finger", left.transform, weight.transform);
        Finger("Right finger", right.transform, weight.transform);
        leftLeg = Leg("Left leg", -0.5f);
        Leg("Right leg", 0.5f);

        bar = weight.AddComponent<dumbbell>();
        bar.UIText = UI<Text>("Rep counter");
        bar.liftText = UI<Text>("Lift percentage");
        bar.left = leftArm;
        bar.right = rightArm;
        // The lift runs from the dumbbell's starting height, y -1.5, up to y 2.5.
        bar.startPosition = Place("Top of the lift", 0, 2.5f).transform;
        bar.endPosition = Place("Bottom of the lift", 0, -1.5f).transform;
        // Stands in for the joint between hands and bar: after every physics step the dumbbell
        // moves to the hands' midpoint, e.g. (-1.5, -1.5) and (1.5, -1.5) give (0, -1.5). A scene
        // load clears afterPhysics, and Build sets it again.
        Host.afterPhysics = () => weight.transform.position = (left.transform.position + right.transform.position) / 2;

        GameObject head = Place("Head", 0, 2.2f);
        hairManager hair = head.AddComponent<hairManager>();
        hair.hair = head.AddComponent<SpriteRenderer>();
        leftEye = Place("Left eye", -0.2f, 2.3f).AddComponent<eyeLookAt>();
        leftEye.target = weight.transform;
        Place("Right eye", 0.2f, 2.3f).AddComponent<eyeLookAt>().target = weight.transform;

        game.dumbell = weight;
        game.left = left;
        game.right = right;
        // Three items, costing 2, 4 and 6 coins.
        game.items = new List<shopItem> { Item("Mohawk", 2), Item("Afro", 4), Item("Quiff", 6) };
        input.arm1 = left.transform;
        input.arm2 = right.transform;

        ui = managers.AddComponent<UIManager>();
        ui.coins = UI<TextMeshProUGUI>("Coins");
        ui.gameoverScreen = new GameObject("Game over screen");
        // The game-over screen starts inactive, so Screen reports it hidden.
        ui.gameoverScreen.SetActive(false);

        shop = UI<shopManager>("Shop");
        shop.window = UI<Image>("Shop window");
        shop.buyText = UI<TextMeshProUGUI>("Buy text");
        shop.coinText = UI<TextMeshProUGUI>("Shop coins");
        shop.hair = hair;
    }
}
