// Stand-in for the Android sharing plugin's component on the "GeneralSharing" object:
// it records each share request for the host to read; nothing is shared.
using UnityEngine;

public class GeneralSharing : MonoBehaviour
{
    /// <summary>How many times the player asked to share.</summary>
    public int Requests;
    void OnAndroidMediaSharingClick() => Requests++;
}
