// Plays BepInEx's and the game's part.
#:project ../src/Plugin.csproj
using NewtShopWhiteSoup;
using RoR2;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

// Runs the plugin against the stubbed game from the command line. The arguments are the scene name
// (default bazaar), the void clover count (default 0) and the restriction flag (default true). It
// then prints each root object of the loaded scene with its position and state.
new Main().Awake();
Main.RestrictBenthicAccess.Value = args.Length < 3 || bool.Parse(args[2]);
var master = new CharacterMaster();
master.inventory.GiveItem(DLC1Content.Items.CloverVoid, args.Length < 2 ? 0 : int.Parse(args[1]));
PlayerCharacterMasterController.instances.Add(new() { master = master });
// The stub raises sceneLoaded inside this call, so the player must be registered first.
SceneManager.LoadScene(args.Length < 1 ? "bazaar" : args[0]);
foreach (var gameObject in SceneManager.GetActiveScene().GetRootGameObjects())
    Console.WriteLine($"{gameObject.name} at {gameObject.transform.position}, purchasable: {gameObject.GetComponent<PurchaseInteraction>()?.enabled == true}, network-spawned: {NetworkServer.objects.Contains(gameObject)}");
