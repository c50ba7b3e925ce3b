/*
 * Drives a boss that glides back and forth, tracks the player with its eyes, and emits a stream of
 * smaller enemies. Update pauses while the time scale is zero, then aims both eyes and slides the
 * body between PlaceA and PlaceB on a cosine curve. It calls Foot every 0.8 seconds until the
 * spawn count reaches MaxEnemy. Each Foot call spawns two shrunken Enemy copies, one at each emit
 * point, and sends them tuning messages. Health falling below 1 fires the death sound and score
 * popup exactly once.
 */
using UnityEngine;

[System.Serializable]
public class EnemyJaint2 : MonoBehaviour
{
    public Transform Eye1;
    public Transform Eye2;
    /// <summary>
    /// Z coordinate of the point the eyes look at; x and y come from the player.
    /// </summary>
    public float EyeDeep = 5.0f;

    public float Health = 1000f;
    public GameObject Enemy;
    public GameObject PlaceA;
    public GameObject PlaceB;

    public GameObject EPlaceA;
    public GameObject EPlaceB;

    public int MaxEnemy = 200;
    /// <summary>
    /// Grows by 2 per Foot call, so with MaxEnemy 200 spawning stops after 100 calls and 200
    /// enemies.
    /// </summary>
    int EnemyLimit;

    GameObject _Player;
    /// <summary>
    /// Latches the death branch so the sound and score messages are sent once.
    /// </summary>
    bool Die;
    GameObject Game_Controler;
    GameObject Sound_Player;
    void Start()
    {
        GetComponent<Animation>()["EJ3_Foot"].speed = 0.8f;
        _Player = GameObject.Find("Player");
        Game_Controler = GameObject.Find("GameControler");
        Sound_Player = GameObject.Find("SoundPlayer");

        GetComponent<Animation>().Play("EJ3_Foot");
    }

    float FootTime;

    void Update()
    {
        // While the game is paused, eyes, movement, spawning and the death check are all frozen.
        if (Time.timeScale == 0) return;

        // Player x and y are mirrored. A player at (1, 8) makes Eye1 look at (-4.5, -2, EyeDeep)
        // and Eye2 at (-1, -2, EyeDeep); Eye1's extra 3.5 offset is applied before negating.
        Eye1.LookAt(new Vector3((_Player.transform.position.x + 3.5f) * -1, (_Player.transform.position.y - 6) * -1, EyeDeep));
        Eye2.LookAt(new Vector3(_Player.transform.position.x * -1, (_Player.transform.position.y - 6) * -1, EyeDeep));

        // t swings between 1 and 0 with a period of 2 / 0.12 ≈ 16.7 s. At time 0, t = 1 (PlaceA);
        // near 8.3 s, t = 0 (PlaceB).
        float t = Mathf.Cos(Time.time * 0.1f * 1.2f * Mathf.PI) * 0.5f + 0.5f;

        // A linear blend of the two anchors, so the body follows the anchors if they move.
        transform.position = PlaceA.transform.position * t + PlaceB.transform.position * (1 - t);

        // FootTime starts at 0, so the first spawn happens on the first unpaused frame.
        if (Time.time > FootTime && EnemyLimit < MaxEnemy)
            Foot();

        // Health is public and is not lowered here; it is only checked.
        if (!Die && Health < 1)
        {
            Die = true;
            Sound_Player.SendMessage("Enemy1DieSnd");
            Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x, transform.position.y, transform.position.z - 5));
        }
    }

    bool EmitSwitch;
    void Foot()
    {
        // Sets the next spawn time before spawning, which gives a fixed 0.8 s rhythm.
        FootTime = Time.time + 0.8f;
        EnemyLimit += 2;

        // The flag alternates on each call; the first call sees true and takes the first branch.
        if (EmitSwitch == true)
            EmitSwitch = false;
        else
            EmitSwitch = true;

        if (EmitSwitch == true)
        {
            GameObject A = (GameObject)Instantiate(Enemy, EPlaceA.transform.position, Quaternion.identity);
            // x and y are each quartered, so a prefab at (1,1,1) becomes (0.25, 0.25, 1).
            A.transform.localScale = new Vector3(A.transform.localScale.x / 4, A.transform.localScale.y, A.transform.localScale.z);
            A.transform.localScale = new Vector3(A.transform.localScale.x, A.transform.localScale.y / 4, A.transform.localScale.z);

            // The A copy is pushed right and up, and B is pushed harder to the left.
            A.GetComponent<Rigidbody>().AddForce(new Vector3(25, 100, 0));

            // AddForces, SpeedFallOff and AddScale are handled by components on the spawned enemy.
            // The values here only differ between the two emit points and between the branches.
            A.SendMessage("AddForces", new Vector2(0.4f, -0.5f)); //x and y force

            A.SendMessage("SpeedFallOff", 0.1f);
            A.SendMessage("AddScale", new Vector2(0.04f, 1.4f));

            GameObject B = (GameObject)Instantiate(Enemy, EPlaceB.transform.position, Quaternion.identity);
            B.transform.localScale = new Vector3(B.transform.localScale.x / 4, B.transform.localScale.y, B.transform.localScale.z);
            B.transform.localScale = new Vector3(B.transform.localScale.x, B.transform.localScale.y / 4, B.transform.localScale.z);

            B.GetComponent<Rigidbody>().AddForce(new Vector3(-100, 100, 0));

            B.SendMessage("AddForces", new Vector2(-0.4f, -0.5f)); //x and y force

            B.SendMessage("SpeedFallOff", 0.05f);
            B.SendMessage("AddScale", new Vector2(0.04f, 1.5f));
        }

        else
        {
            // The alternate branch spawns one unit deeper in z and grows A slightly more (1.6
            // instead of 1.4). This staggers consecutive pairs.
            GameObject A = (GameObject)Instantiate(Enemy, new Vector3(EPlaceA.transform.position.x, EPlaceA.transform.position.y, EPlaceA.transform.position.z + 1), Quaternion.identity);
            A.transform.localScale = new Vector3(A.transform.localScale.x / 4, A.transform.localScale.y, A.transform.localScale.z);
            A.transform.localScale = new Vector3(A.transform.localScale.x, A.transform.localScale.y / 4, A.transform.localScale.z);

            A.GetComponent<Rigidbody>().AddForce(new Vector3(25, 100, 0));

            A.SendMessage("AddForces", new Vector2(0.4f, -0.5f)); //x and y force

            A.SendMessage("SpeedFallOff", 0.1f);
            A.SendMessage("AddScale", new Vector2(0.04f, 1.6f));

            GameObject B = (GameObject)Instantiate(Enemy, new Vector3(EPlaceB.transform.position.x, EPlaceB.transform.position.y, EPlaceB.transform.position.z + 1), Quaternion.identity);
            B.transform.localScale = new Vector3(B.transform.localScale.x / 4, B.transform.localScale.y, B.transform.localScale.z);
            B.transform.localScale = new Vector3(B.transform.localScale.x, B.transform.localScale.y / 4, B.transform.localScale.z);

            B.GetComponent<Rigidbody>().AddForce(new Vector3(-100, 100, 0));

            B.SendMessage("AddForces", new Vector2(-0.4f, -0.5f)); //x and y force

            B.SendMessage("SpeedFallOff", 0.05f);
            B.SendMessage("AddScale", new Vector2(0.04f, 1.5f));
        }
    }
}
