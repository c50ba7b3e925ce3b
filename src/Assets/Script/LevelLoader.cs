/*
 * Keeps a full-screen GUITexture fade, a loading indicator and an Escape pause menu alive across
 * scene changes. Load or LoadByName sets Loading, starts FadeIn, waits a second, then requests the
 * level. OnGUI sees the level loading and starts FadeOut, which clears Loading and hides the
 * texture once alpha reaches zero.
 */
using UnityEngine;
using System.Collections;

public class LevelLoader : MonoBehaviour
{
    public GUISkin skin;
    public Texture2D LoadingText;
    public Texture2D[] LoadingAnimateTextures;

    private bool Loading = false;
    private bool Pause = false;
    private bool FadingOut = false;
    private float LastTimeScale;

    private Matrix4x4 oldMatrix;
    private Matrix4x4 tMatrix;
    /// <summary>
    /// Reference resolution that all GUI rects are written in.
    /// </summary>
    private int width = 1438;
    private int height = 900;

    public void Start()
    {
        // Survives LoadLevel so FadeOut can finish in the new scene.
        DontDestroyOnLoad(gameObject);

        Vector3 position = transform.position;
        position.x = 0.5f;
        transform.position = position;
        position = transform.position;
        position.y = 0.5f;
        transform.position = position;

        // Centered on viewport point (0.5, 0.5), this inset covers the screen size read at start.
        GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);

    }

    public IEnumerator Load(int Num)
    {
        // A call made while a load is running does nothing.
        if (Loading) yield break;

        Loading = true;
        StartCoroutine(FadeIn());
        // FadeIn reaches 0.5 alpha after eight frames (7 × 0.07 is 0.49), well inside this second.
        yield return new WaitForSeconds(1);
        Application.LoadLevel(Num);
    }

    public IEnumerator LoadByName(string Name)
    {
        if (Loading) yield break;

        Loading = true;
        StartCoroutine(FadeIn());
        yield return new WaitForSeconds(1);
        Application.LoadLevel(Name);
    }

    public void OnGUI()
    {
        oldMatrix = GUI.matrix;
        // On a 1920×1080 screen the scale is about 1.335 × 1.2, so x 940 lands near pixel 1255.
        tMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / width, 1f * Screen.height / height, 1f));
        GUI.matrix = tMatrix;

        GUI.skin = skin;

        // FadingOut stops a new coroutine from starting on every GUI event.
        if (Application.isLoadingLevel && !FadingOut)
            StartCoroutine(FadeOut());

        if (Loading)
        {
            GUI.DrawTexture(new Rect(940, 750, 220, 55), LoadingText);
            // Repeat gives 0 up to 5, so frames 0–4 cycle at 14 per second and the array needs
            // five textures.
            GUI.DrawTexture(new Rect(1160, 770, 220, 28), LoadingAnimateTextures[(int)Mathf.Repeat(Time.time * 14, 5)]);
        }
        if (Pause)
        {
            GUI.Box(new Rect(420, 200, 600, 400), string.Empty);
            if (GUI.Button(new Rect(650, 480, 150, 150), string.Empty, skin.GetStyle("Exit")))
            {
                Application.Quit();
            }
            if (GUI.Button(new Rect(892, 200, 150, 150), string.Empty, skin.GetStyle("Cancle")))
            {
                Pause = false;
                Time.timeScale = LastTimeScale;
            }
        }

    }


    public void Update()
    {

        // Ignoring Escape while paused keeps LastTimeScale from being overwritten with zero.
        if (Input.GetKeyDown(KeyCode.Escape) && !Pause)
        {
            LastTimeScale = Time.timeScale;
            Time.timeScale = 0.0f;
            Pause = true;
        }
    }

    public IEnumerator FadeIn()
    {
        GetComponent<GUITexture>().enabled = true;

        while (GetComponent<GUITexture>().color.a < 0.5f)
        {
            Color color = GetComponent<GUITexture>().color;
            color.a = color.a + 0.07f;	//페이드인 되는 속도.
            GetComponent<GUITexture>().color = color;
            yield return null;
        }
    }

    public IEnumerator FadeOut()
    {

        if (!Loading) yield break;

        FadingOut = true;
        // From about 0.56 this takes twelve frames.
        while (GetComponent<GUITexture>().color.a > 0)
        {
            Color color = GetComponent<GUITexture>().color;
            color.a = color.a - 0.05f;     //페이드 아웃되는 속도.
            GetComponent<GUITexture>().color = color;
            yield return null;
        }

        // Clearing Loading lets the next Load call run.
        Loading = false;
        FadingOut = false;
        GetComponent<GUITexture>().enabled = false;


    }
}
