/*
 * Holds which tools the player owns and their levels, which the chest scripts edit. Every frame it
 * keeps one spawned instance of each owned tool's prefab in the scene, and UpdateUI rebuilds the
 * item list text from the same flags.
 */
using UnityEngine;

public class Tool_Spawner : MonoBehaviour
{
    private Rigidbody2D PlayerRb;
    private UI_Items UI_text;
    private string Text;
    public bool HaveDagger;
    /// <summary>
    /// The chest scripts stop raising a level once it equals 8.
    /// </summary>
    public float DaggerLevel;
    public GameObject DaggerSpawner;
    public bool HaveFireBall;
    public float FireBallLevel;
    public GameObject FireBallSpawner;
    public bool HavePoison;
    public float PoisonLevel;
    public GameObject PoisonSpawner;
    public bool HaveJetpack;
    public float JetpackLevel;
    public GameObject Jetpack;
    public bool HaveBoots;
    public float BootsLevel;
    public GameObject Boots;
    // Start is called before the first frame update
    void Start()
    {
        // Both lookups need objects named "Player" and "ItemList". UpdateUI uses UI_text, so it
        // cannot run before this.
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        UI_text = GameObject.Find("ItemList").GetComponent<UI_Items>();
        UpdateUI();
    }

    // Update is called once per frame
    void Update()
    {
        if (HaveDagger == true)
        {
            // Unity names spawned copies with a "(Clone)" suffix, so this name search finds an
            // existing instance. If that instance is destroyed, a new one is spawned at the
            // player's position on the next Update.
            if(GameObject.Find("DaggerSpawner(Clone)") == null)
            {
                Instantiate(DaggerSpawner, PlayerRb.position, Quaternion.identity);
            }
        }
        if (HaveFireBall == true)
        {
            if (GameObject.Find("Fire_Ball_Spawner(Clone)") == null)
            {
                Instantiate(FireBallSpawner, PlayerRb.position, Quaternion.identity);
            }
        }
        if (HavePoison == true)
        {
            if (GameObject.Find("PoisonSpawner(Clone)") == null)
            {
                Instantiate(PoisonSpawner, PlayerRb.position, Quaternion.identity);
            }
        }
        if (HaveJetpack == true)
        {
            if (GameObject.Find("Jetpack(Clone)") == null)
            {
                Instantiate(Jetpack, PlayerRb.position, Quaternion.identity);
            }
        }
        if (HaveBoots == true)
        {
            if (GameObject.Find("Boots(Clone)") == null)
            {
                Instantiate(Boots, PlayerRb.position, Quaternion.identity);
            }
        }
    }

    public void UpdateUI()
    {
        // The text is cleared and rebuilt from scratch in a fixed order, leaving out tools not
        // owned and ending each entry with "<br>". Example: owning only the dagger at level 2
        // gives "Dagger: 2<br>".
        Text = "";
        if (HaveDagger == true)
        {
            Text += "Dagger: " + DaggerLevel.ToString() + "<br>";
        }
        if (HaveFireBall == true)
        {
            Text += "Fire Ball: " + FireBallLevel.ToString() + "<br>";
        }
        if (HavePoison == true)
        {
            Text += "Poison: " + PoisonLevel.ToString() + "<br>";
        }
        if (HaveJetpack == true)
        {
            Text += "Jetpack: " + JetpackLevel.ToString() + "<br>";
        }
        if (HaveBoots == true)
        {
            Text += "Boots: " + BootsLevel.ToString() + "<br>";
        }
        UI_text.UpdateText(Text);
    }
}
