/*
 * Keeps this shield on the object named Player, 0.1 above it at fixed depth ZPos, and spins it
 * each frame at the X_Rotate, Y_Rotate and Z_Rotate degree-per-second rates.
 */
using UnityEngine;

[System.Serializable]
public class Shield_Effect : MonoBehaviour
{
    public float X_Rotate;
    public float Y_Rotate;
    public float Z_Rotate = 1000;

    public float ZPos = -1.11f;

    GameObject _Player;

    void Start()
    {
        _Player = GameObject.Find("Player");
    }

    void Update()
    {
        transform.position = new Vector3(_Player.transform.position.x, _Player.transform.position.y + 0.1f, ZPos);

        transform.Rotate(new Vector3(X_Rotate, Y_Rotate, Z_Rotate) * Time.deltaTime, Space.Self);

    }
}
