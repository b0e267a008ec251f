// The host's part that a scene file does in Unity: each scene the scripts load is built here from
// the real scripts, with their Inspector values and blank placeholders for the art and sounds.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Fills Host.Scenes with one builder per scene name. Host.Load clears the old scripts and
    /// coroutines before it runs a builder, so each builder only adds new game objects and scripts.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["MainMenu"] = () =>
        {
            var scene = new GameObject("MainMenu");
            var menu = scene.AddComponent<MenuNavigation>();
            var starScript = scene.AddComponent<stars>();
            // One entry per array field is enough for the menu. The two colours are set after
            // Join, because Join only fills null object and script fields and never touches Color
            // values.
            Join(1, menu, starScript);
            menu.available = new Color(1, 1, 1);
            menu.unAvailable = new Color(0.3f, 0.3f, 0.3f);
            // The three stars start hidden, so a star the menu tests find shown can only have been
            // shown by the stars script.
            starScript.star1.SetActive(false);
            starScript.star2.SetActive(false);
            starScript.star3.SetActive(false);
        };
        // These four scenes share one waitSceneScript. The only difference between them here is
        // the flag set on it after Join.
        Host.Scenes["newsPaper"] = () => Wait().newsPaperScene = true;
        Host.Scenes["showNight"] = () => Wait().showNightScene = true;
        Host.Scenes["nightEnd"] = () => Wait().endOfNightScene = true;
        Host.Scenes["dead"] = () => Wait().deathScene = true;
        Host.Scenes["gameEnd"] = () =>
        {
            var scene = new GameObject("gameEnd");
            // Two entries give array fields two placeholders, such as endingScreens[0] and
            // endingScreens[1], the two ending names the night tests expect. Both scripts are
            // joined in one call, so a field in either that names the other's type receives that
            // instance.
            Join(2, scene.AddComponent<selectEnding>(), scene.AddComponent<waitSceneScript>());
            scene.GetComponent<waitSceneScript>().theEndScene = true;
        };
        Host.Scenes["powerOut"] = () =>
        {
            var wait = Wait();
            wait.powerOutScene = true;
            // The flash starts off; the power-out test later expects it to be enabled and then off
            // again.
            wait.freddyFlash.enabled = false;
            Join(1, wait.gameObject.AddComponent<noPowerEffect>());
        };
        // Four entries give jumpscares[0] to jumpscares[3], one for each saved scare index from 0
        // to 3 that the tests read back.
        Host.Scenes["jumpscare"] = () => Join(4, new GameObject("jumpscare").AddComponent<jumpscare>());
        Host.Scenes["customNight"] = () =>
        {
            var custom = new GameObject("customNight").AddComponent<customNightSelect>();
            Join(1, custom);
            custom.goldenImage.SetActive(false);
        };
        Host.Scenes["game"] = BuildGame;
    }

    /// <summary>
    /// The object is named after Host.Scene, which Load sets before it calls the builder, so each
    /// wait scene's object carries its own scene name.
    /// </summary>
    static waitSceneScript Wait()
    {
        var wait = new GameObject(Host.Scene).AddComponent<waitSceneScript>();
        Join(1, wait);
        return wait;
    }

    /// <summary>
    /// All ten game scripts go on one object and into one Join call. That way any field of one
    /// script that names another script's type is linked to that instance.
    /// </summary>
    static void BuildGame()
    {
        var scene = new GameObject("game");
        MonoBehaviour[] scripts =
        {
            scene.AddComponent<GameController>(), scene.AddComponent<timeScript>(), scene.AddComponent<powerScript>(),
            scene.AddComponent<officeController>(), scene.AddComponent<cameraController>(), scene.AddComponent<AnimatronicAi>(),
            scene.AddComponent<foxyRun>(), scene.AddComponent<randomMusicBox>(), scene.AddComponent<phoneController>(),
            scene.AddComponent<pauseController>(),
        };
        Join(1, scripts);

        var office = scene.GetComponent<officeController>();
        office.leftDeadZone_X = 3;
        office.rightDeadZone_X = -3;
        office.speed = 5;
        var cam = scene.GetComponent<cameraController>();
        cam.cameraSelectedColor = new Color(0, 1, 0);
        cam.cameraUnSelectedColor = new Color(1, 1, 1);
        cam.staticFull = new Color(1, 1, 1);
        cam.staticTransparent = new Color(1, 1, 1, 0);
        cam.staticRed = new Color(1, 0, 0);
        scene.GetComponent<AnimatronicAi>().kitchen.length = 8;

        GameObject[] shownLater =
        {
            cam.mainCamera, cam.parentObjectCameraButtons, cam.VhsOverlayCanvas, cam.camOverlay, cam.buildingLayout,
            cam.camOpenAnimation, cam.camCloseAnimation, office.leftDoorClose, office.leftDoorOpen, office.rightDoorClose,
            office.rightDoorOpen, office.leftDoorClosed, office.rightDoorClosed,
            scene.GetComponent<foxyRun>().FoxyrunningAnimation, scene.GetComponent<pauseController>().pauseInterface,
        };
        // These objects start hidden, so their activeSelf and their printed "shown" lines change
        // only when the scripts open them.
        foreach (var hidden in shownLater)
        {
            hidden.SetActive(false);
        }
        // This must run after Join, so the array holds the placeholder sources instead of nulls.
        // It collects every public AudioSource field of every game script, inherited ones
        // included.
        scene.GetComponent<pauseController>().pausableAudio = scripts
            .SelectMany(s => s.GetType().GetFields().Where(f => f.FieldType == typeof(AudioSource)).Select(f => (AudioSource)f.GetValue(s)))
            .ToArray();
    }

    /// <summary>
    /// Does what a scene file does for the given scripts: joins each field that names a script of the
    /// scene, and gives each other empty object field a blank placeholder named after the field,
    /// arrays with that many entries.
    /// </summary>
    static void Join(int entries, params MonoBehaviour[] scripts)
    {
        foreach (var script in scripts)
        {
            // Only fields declared by the script's own class that are still null get filled, so
            // values set earlier, such as field initialisers, are kept. Fields of other types,
            // such as numbers or colours, match none of the cases below and stay as they are.
            foreach (var field in script.GetType().GetFields().Where(f => f.DeclaringType == script.GetType() && f.GetValue(script) == null))
            {
                var type = field.FieldType;
                if (typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    // The field gets the first script in this call that fits its type, or null
                    // when none was passed.
                    field.SetValue(script, scripts.FirstOrDefault(type.IsInstanceOfType));
                }
                else if (type.IsArray)
                {
                    // For example, entries 2 on an array field named x gives two blanks of its
                    // element type, named x[0] and x[1].
                    var array = Array.CreateInstance(type.GetElementType(), entries);
                    for (int i = 0; i < entries; i++)
                    {
                        array.SetValue(Blank(type.GetElementType(), field.Name + "[" + i + "]"), i);
                    }
                    field.SetValue(script, array);
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
                {
                    field.SetValue(script, Blank(type, field.Name));
                }
            }
        }
    }

    static UnityEngine.Object Blank(Type type, string name)
    {
        if (type == typeof(GameObject)) return new GameObject(name);
        // Every other Object type is built with its parameterless constructor. GameObject is
        // handled above because its only constructor takes a name.
        var blank = (UnityEngine.Object)Activator.CreateInstance(type);
        blank.name = name;
        return blank;
    }
}
