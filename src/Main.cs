/*
 * Puts an extra red-to-white lunar cauldron into the bazaar whenever that scene loads, at a fixed
 * position and rotation, and spawns it over the network. Awake binds a config switch and
 * subscribes to scene loads. The load handler checks the scene name and places the cauldron. If
 * the switch is on and any player holds a CloverVoid item, it then disables the cauldron's
 * purchase interaction and places an ice mesh beside it.
 */
using BepInEx;
using BepInEx.Configuration;
using RoR2;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

namespace NewtShopWhiteSoup
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class Main : BaseUnityPlugin
    {
        public const string PluginGUID = "Lanbelor.NewtShopRedSoup";
        public const string PluginAuthor = "Lanbelor";
        public const string PluginName = "NewtShopRedSoup";
        public const string PluginVersion = "1.0.3";

        /// <summary>
        /// Expression-bodied properties, so each read builds a new vector from the same fixed world
        /// coordinates.
        /// </summary>
        private Vector3 WhiteSoupPosition => new Vector3(-139.5299f, -25.0618f, -19.1972f);
        private Vector3 WhiteSoupEulerRotation => new Vector3(0f, 27.1413f, 0f);
        private Vector3 CrystalPosition => new Vector3(-138.9391f, -26.6109f, -19.1972f);
        private Vector3 CrystalEulerRotation => new Vector3(15.5729f, 137.3971f, 0f);

        public static ConfigEntry<bool> RestrictBenthicAccess { get; set; }

        public void Awake()
        {
            // Bind returns the saved value from the config file, or the default of true under the
            // "Gameplay" section if none is saved.
            RestrictBenthicAccess = Config.Bind("Gameplay", "Restrict Benthic from soup", true, "Benthic Bloom with a guarenteed white soup every stage is extremely overpowered, especially in multiplayer. Enabling this will make the soup inaccessable when someone has a Benthic Bloom");
            SceneManager.sceneLoaded += SceneManager_sceneLoaded;
        }

        private void SceneManager_sceneLoaded(Scene arg0, LoadSceneMode arg1)
        {
            if (arg0.name != "bazaar")
                return;

            // WaitForCompletion blocks until the prefab is loaded, so the cauldron exists before
            // this callback returns.
            var cauldron = Instantiate(Addressables.LoadAssetAsync<GameObject>("RoR2/Base/LunarCauldrons/LunarCauldron, RedToWhite Variant.prefab").WaitForCompletion());
            cauldron.transform.position = WhiteSoupPosition;
            cauldron.transform.rotation = Quaternion.Euler(WhiteSoupEulerRotation);
            NetworkServer.Spawn(cauldron);

            // The restriction needs both conditions; if either is false, the cauldron stays
            // purchasable.
            if (!PlayerHasClover() || !RestrictBenthicAccess.Value)
                return;

            // disable purchase interaction on the cauldron
            cauldron.GetComponent<PurchaseInteraction>().enabled = false;

            // spawn a frost mesh
            var crystal = Instantiate(Addressables.LoadAssetAsync<GameObject>("RoR2/Base/bazaar/GenericBazaarIceMesh.prefab").WaitForCompletion());
            // The ice mesh is instantiated but not passed to NetworkServer.Spawn.
            crystal.transform.position = CrystalPosition;
            crystal.transform.rotation = Quaternion.Euler(CrystalEulerRotation);
        }

        // checks if at least 1 player has at least 1 benthic
        private bool PlayerHasClover()
        {
            bool playerHasClover = false;
            // The loop does not stop early. For example, players holding 0 and 2 items still give
            // true.
            foreach (var playerController in PlayerCharacterMasterController.instances)
            {
                if (playerController.master.inventory.GetItemCount(DLC1Content.Items.CloverVoid) != 0)
                {
                    playerHasClover = true;
                }
            }
            return playerHasClover;
        }
    }
}
