/*
 * Checks where the plugin places objects after a scene load. Each case clears the shared static
 * lists, registers one player holding some void clovers and sets the restriction flag. It then
 * compares the active scene's roots with the expected positions and network spawns.
 */
using System.Linq;
using NewtShopWhiteSoup;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Xunit;

public class MainTests
{
    static MainTests()
    {
        // Runs once for the whole class, so every case shares one plugin instance, and the
        // restriction setting must default to on.
        new Main().Awake();
        Assert.True(Main.RestrictBenthicAccess.Value);
    }

    [Theory]
    [InlineData("bazaar", 0, true, 1)]
    [InlineData("bazaar", 1, true, 2)]
    [InlineData("bazaar", 1, false, 1)]
    [InlineData("bazaar", 1, true, 1, false)]
    [InlineData("moon", 1, true, 0)]
    public void LoadScene(string scene, int blooms, bool restrict, int placed, bool player = true)
    {
        NetworkServer.objects.Clear();
        PlayerCharacterMasterController.instances.Clear();
        var master = new CharacterMaster();
        master.inventory.GiveItem(DLC1Content.Items.CloverVoid, blooms);
        PlayerCharacterMasterController.instances.Add(new() { master = player ? master : new() });
        Main.RestrictBenthicAccess.Value = restrict;
        SceneManager.LoadScene(scene);
        // Fires sceneLoaded again but keeps the active scene, and the expected counts allow it to
        // add nothing.
        SceneManager.LoadScene("moon", LoadSceneMode.Additive);
        var objects = SceneManager.GetActiveScene().GetRootGameObjects();
        Assert.Equal(new[] { new Vector3(-139.5299f, -25.0618f, -19.1972f), new Vector3(-138.9391f, -26.6109f, -19.1972f) }.Take(placed), objects.Select(gameObject => gameObject.transform.position));
        // Only the first placed object should be network-spawned.
        Assert.Equal(objects.Take(1), NetworkServer.objects);
        if (placed == 0)
            return;
        Assert.Equal(new Vector3(0f, 27.1413f, 0f), objects[0].transform.rotation.eulerAngles);
        // Its purchase stays enabled only when it is the sole object placed.
        Assert.Equal(placed == 1, objects[0].GetComponent<PurchaseInteraction>().enabled);
    }
}
