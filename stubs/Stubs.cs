// Plain stand-ins for BepInEx, the game and its Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using RoR2;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BepInEx
{
    /// <summary>
    /// Stands in for the BepInEx, game and Unity types that the plugin and its tests touch.
    /// </summary>
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }
    public class BaseUnityPlugin : MonoBehaviour
    {
        protected Configuration.ConfigFile Config { get; } = new();
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        /// <summary>
        /// Ignores section, key and description and never reads or saves a file, whereas BepInEx
        /// loads a stored value over the default.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) => new() { Value = defaultValue };
    }
    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }
}

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);
    public record struct Quaternion(Vector3 eulerAngles)
    {
        public static Quaternion Euler(Vector3 euler) => new(euler);
    }
    public class Object
    {
        public string name;
        public static GameObject Instantiate(GameObject original)
        {
            // The clone gets a fresh transform at the origin, whereas Unity copies the original's
            // transform and child objects.
            var clone = new GameObject { name = original.name + "(Clone)" };
            clone.components.AddRange(original.components.Select(component => (MonoBehaviour)component.MemberwiseClone()));
            SceneManager.GetActiveScene().roots.Add(clone);
            return clone;
        }
    }
    public class GameObject : Object
    {
        public readonly List<MonoBehaviour> components = new();
        public readonly Transform transform = new();
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }
    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }
    public class MonoBehaviour : Object
    {
        public bool enabled = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<GameObject> roots = new();
        public GameObject[] GetRootGameObjects() => roots.ToArray();
    }
    public enum LoadSceneMode { Single, Additive }
    public static class SceneManager
    {
        static Scene activeScene = new();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => activeScene;
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var scene = new Scene { name = sceneName };
            if (mode == LoadSceneMode.Single)
                activeScene = scene;
            // Fires sceneLoaded at once with an empty scene, whereas Unity finishes the load on
            // the next frame.
            sceneLoaded?.Invoke(scene, mode);
        }
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        static readonly Dictionary<object, GameObject> prefabs = new()
        {
            ["RoR2/Base/LunarCauldrons/LunarCauldron, RedToWhite Variant.prefab"] = new() { name = "LunarCauldron, RedToWhite Variant", components = { new PurchaseInteraction() } },
            ["RoR2/Base/bazaar/GenericBazaarIceMesh.prefab"] = new() { name = "GenericBazaarIceMesh" },
        };
        public static AsyncOperationHandle<T> LoadAssetAsync<T>(object key) => new((T)(object)prefabs[key]);
    }
    public record struct AsyncOperationHandle<T>(T Result)
    {
        public T WaitForCompletion() => Result;
    }
}

namespace UnityEngine.Networking
{
    public static class NetworkServer
    {
        public static readonly List<GameObject> objects = new();
        /// <summary>
        /// Only records the object, whereas Unity also spawns it on connected clients.
        /// </summary>
        public static void Spawn(GameObject obj) => objects.Add(obj);
    }
}

namespace RoR2
{
    public class PurchaseInteraction : MonoBehaviour { }
    public class CharacterMaster
    {
        public readonly Inventory inventory = new();
    }
    public class PlayerCharacterMasterController : MonoBehaviour
    {
        public static readonly List<PlayerCharacterMasterController> instances = new();
        public CharacterMaster master;
    }
    public class Inventory
    {
        readonly List<ItemDef> items = new();
        public int GetItemCount(ItemDef itemDef) => items.Count(item => item == itemDef);
        public void GiveItem(ItemDef itemDef, int count) => items.AddRange(Enumerable.Repeat(itemDef, count));
    }
    public class ItemDef { }
    public static class DLC1Content
    {
        public static class Items
        {
            public static ItemDef CloverVoid = new();
        }
    }
}
