/*
 * Waits two seconds, then loads the shop scene or the new-map scene, depending on the player's
 * current map; the offline-coin flag is cleared at once on start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadShopScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("LoadScene", 2f);
        PlayerAccountDB.SetYetAddOffLineCoin(0);
	}
	
	private void LoadScene()
    {
        if (PlayerAccountDB.GetcurrentPlayerPst == 0)
        {
            SceneManager.LoadSceneAsync("Level_Shop");
        }
        else
        {
            SceneManager.LoadSceneAsync("Level_NewMap");
        }
    }
}
