// The host's part of the Unity engine for this game: it builds the scene that the Unity editor
// would hold, then runs frames with the keys read from standard input, a line at a time.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Build();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 1 && words[0] == "show")
                Show();
            else if (words.Length > 0 && int.TryParse(words[0], out int frames))
                for (int i = 0; i < frames; i++)
                    Engine.Frame(words.Skip(1).ToArray());
            else if (words.Length > 0)
                Console.WriteLine("Lines are 'N key…' (keys left, right, up, down, x) or 'show'.");
        }
    }

    /// <summary>Clears any earlier scene and builds the game's scene.</summary>
    public static void Build()
    {
        Engine.Clear();
        var player = Make("Player", 0, 0);
        player.tag = "Player";
        var movement = player.AddComponent<Movement>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>().Play();
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        movement.thePlayer = player;
        movement.thisCam = Follow<MoveCamera>("Main Camera", 0, 0, player);
        movement.camTwo = Follow<CamTwo>("Cam Two", -13.7f, 0, player);
        movement.camThree = Follow<CamThree>("Cam Three", 13.65f, 0, player);
        movement.camFour = Follow<CamFour>("Cam Four", -13.7f, 12.25f, player);
        movement.camFive = Follow<CamFive>("Cam Five", 13.6f, 12.25f, player);
        movement.camSix = Follow<CamSix>("Cam Six", 0, 12.25f, player);
        movement.camSeven = Follow<CamSeven>("Cam Seven", 0, -12.25f, player);
        movement.camEight = Follow<CamEight>("Cam Eight", 13.6f, -12.25f, player);
        movement.camNine = Follow<CamNine>("Cam Nine", -13.7f, -12.25f, player);
        movement.congratsSprite = Sprite("Congrats", 0, 3);
        movement.myTarget = Make("Win Spot", 0, 3).transform;

        for (int i = 1; i <= 8; i++)
        {
            var item = Make("Item " + i, 2 * i - 9, -3, true);
            item.AddComponent<Collection>().collectItem = item;
            item.AddComponent<AudioSource>();
        }
        Make("Sign", -3, 0, true).AddComponent<ActivateSign>().mySign = Sprite("Sign Board", -3, 1);
        Door("Door", 6, Make("East Entry", 13.6f, 0, true), movement.thisCam, movement.camThree);
        Door("East Door", 18, Make("Centre Entry", 4, 0, true), movement.camThree, movement.thisCam);

        Lines(Make("Npc", 0, -6).AddComponent<NpcTextScript>());
        Lines(Make("Guide", 3, 2, true).AddComponent<TextAnimation>());
        var words = Make("Guide Words", 0, 0);
        words.AddComponent<GUIText>().text = "Hello there!";
        words.AddComponent<TypedText>();
        words.AddComponent<AnchorText>().speechBubble = Sprite("Guide Bubble", 3, 3);
    }

    /// <summary>Prints every live object with its components' enabled flags and public values.</summary>
    public static void Show()
    {
        foreach (var obj in GameObject.all)
        {
            Console.WriteLine($"{obj.name} active={obj.activeSelf}");
            foreach (var component in obj.components)
                Console.WriteLine($"  {component.GetType().Name} enabled={component.enabled}" + string.Concat(
                    component.GetType().GetMembers()
                        .Where(member => member.DeclaringType.IsSubclassOf(typeof(Component)))
                        .Select(member => member switch
                        {
                            FieldInfo field => $" {field.Name}={field.GetValue(component)}",
                            PropertyInfo property => $" {property.Name}={property.GetValue(component)}",
                            _ => "",
                        })));
        }
    }

    /// <summary>An object at (x, y, z), with a 1 × 1 trigger box when asked.</summary>
    static GameObject Make(string name, float x, float y, bool box = false, float z = 0)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, z);
        if (box)
            obj.AddComponent<BoxCollider2D>().isTrigger = true;
        return obj;
    }

    static GameObject Sprite(string name, float x, float y)
    {
        var obj = Make(name, x, y);
        obj.AddComponent<SpriteRenderer>();
        return obj;
    }

    /// <summary>A camera at z -12 whose follow script T has the target, as the editor links it.</summary>
    static Camera Follow<T>(string name, float x, float y, GameObject target) where T : MonoBehaviour, new()
    {
        var obj = Make(name, x, y, false, -12);
        var camera = obj.AddComponent<Camera>();
        typeof(T).GetField("target").SetValue(obj.AddComponent<T>(), target.transform);
        return camera;
    }

    /// <summary>A door at (x, 0) to the entry, whose trigger turns the entry's camera on.</summary>
    static void Door(string name, float x, GameObject entry, Camera from, Camera to)
    {
        var door = Make(name, x, 0, true);
        var transport = door.AddComponent<Transport>();
        transport.myTarget = entry.transform;
        transport.myCam = from;
        door.AddComponent<AudioSource>();
        entry.AddComponent<ActiveCamera>().thisCam = to;
    }

    /// <summary>Gives a dialogue its own object as trigger and a sprite for each line, such as "Npc text1" for text1.</summary>
    static void Lines(MonoBehaviour dialogue)
    {
        var position = dialogue.transform.position;
        foreach (var field in dialogue.GetType().GetFields().Where(field => field.FieldType == typeof(GameObject)))
            field.SetValue(dialogue, field.Name == "dialogueTrigger"
                ? dialogue.gameObject
                : Sprite(dialogue.name + " " + field.Name.Replace("Text", ""), position.x, position.y));
    }
}
