/*
 * Plays a transition around each level load and offers a pause dialog. A caller starts Load or
 * LoadByName as a coroutine: it sets Come, starts ComeIn (two half-screen textures sliding in from
 * opposite edges) or, when Fade is set, FadeIn, then waits one second and asks for the level. The
 * object survives the load, and while Application.isLoadingLevel holds, OnGUI starts ComeOut or
 * FadeOut, which clear Come and take the textures away again. Escape freezes time and opens an
 * exit dialog drawn on a 1438 by 900 layout scaled to the screen.
 */
using UnityEngine;
using System.Collections;

public class LevelLoaderOld : MonoBehaviour
{
    public float MoveSpeed = 1.0f;
    public GUITexture RightGUI;
    public bool Fade;
    public Texture2D FadeBack;
    public GUISkin skin;

    private bool Pause = false;
    private float LastTimeScale;
    /// <summary>
    /// True from the start of a transition until ComeOut or FadeOut clears it; while it is true,
    /// further Load calls return at once and ComeIn keeps easing.
    /// </summary>
    private bool Come = false;

    private Matrix4x4 oldMatrix;
    private Matrix4x4 tMatrix;
    private int width = 1438;
    private int height = 900;

    public void Start()
    {
        DontDestroyOnLoad(gameObject);

        if (Fade)
        {
            // Vector3 and Rect are value types, so each change is made on a copy and written back,
            // here and below; a position of (0.5, 0.5) with a centred, screen-sized inset makes
            // the fade texture cover the whole screen.
            Vector3 position = transform.position;
            position.x = 0.5f;
            transform.position = position;
            position = transform.position;
            position.y = 0.5f;
            transform.position = position;

            GetComponent<GUITexture>().texture = FadeBack;
            GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
        }
        else
        {
            Rect inset = GetComponent<GUITexture>().pixelInset;
            inset.height = Screen.height;
            GetComponent<GUITexture>().pixelInset = inset;
            inset = GetComponent<GUITexture>().pixelInset;
            inset.width = Screen.width / 2;
            GetComponent<GUITexture>().pixelInset = inset;

            Rect rightInset = RightGUI.pixelInset;
            rightInset.height = Screen.height;
            RightGUI.pixelInset = rightInset;
            rightInset = RightGUI.pixelInset;
            rightInset.width = Screen.width / 2;
            RightGUI.pixelInset = rightInset;
        }

    }

    public IEnumerator Load(int Num)
    {
        if (Come) yield break;

        Come = true;
        if (!Fade)
            StartCoroutine(ComeIn());
        else
            StartCoroutine(FadeIn());
        yield return new WaitForSeconds(1);
        Application.LoadLevel(Num);
    }

    public IEnumerator LoadByName(string Name)
    {
        if (Come) yield break;

        Come = true;
        if (!Fade)
            StartCoroutine(ComeIn());
        else
            StartCoroutine(FadeIn());
        yield return new WaitForSeconds(1);
        Application.LoadLevel(Name);
    }

    public void OnGUI()
    {
        oldMatrix = GUI.matrix;
        // With a 719 by 450 screen both axes scale by 0.5, so the dialog box at (420, 300, 600,
        // 300) is drawn at (210, 150, 300, 150).
        tMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / width, 1f * Screen.height / height, 1f));
        GUI.matrix = tMatrix;

        GUI.skin = skin;

        // OnGUI runs on every GUI event of every frame of the load, so this starts many
        // coroutines; the Come check at the top of ComeOut and FadeOut lets only the first one do
        // anything.
        if (Application.isLoadingLevel)
            if (!Fade)
                StartCoroutine(ComeOut());
            else
                StartCoroutine(FadeOut());

        if (Pause)
        {
            GUI.Box(new Rect(420, 300, 600, 300), string.Empty);
            GUI.Label(new Rect(435, 320, 150, 75), "Exit?");
            if (GUI.Button(new Rect(430, 450, 150, 150), string.Empty, skin.GetStyle("Exit")))
            {

                Application.Quit();
            }
            if (GUI.Button(new Rect(855, 450, 150, 150), string.Empty, skin.GetStyle("Cancle")))
            {
                Pause = false;
                Time.timeScale = LastTimeScale;
            }
        }

    }


    public void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape) && !Pause)
        {
            // The old scale is kept so that Cancel restores it: a game running at 0.5 resumes at
            // 0.5, not at 1.
            LastTimeScale = Time.timeScale;
            Time.timeScale = 0.0f;
            Pause = true;
        }
    }

    public IEnumerator ComeIn()
    {

        GetComponent<GUITexture>().enabled = true;
        var Pos1 = Screen.width / 2;
        Rect inset = GetComponent<GUITexture>().pixelInset;
        inset.x = Screen.width;
        GetComponent<GUITexture>().pixelInset = inset;
        inset = GetComponent<GUITexture>().pixelInset;
        inset.y = 0;
        GetComponent<GUITexture>().pixelInset = inset;
        RightGUI.enabled = true;
        Rect rightInset = RightGUI.pixelInset;
        rightInset.x = -Screen.width / 2;
        RightGUI.pixelInset = rightInset;
        rightInset = RightGUI.pixelInset;
        rightInset.y = 0;
        RightGUI.pixelInset = rightInset;

        while (Come)
        {
            inset = GetComponent<GUITexture>().pixelInset;
            // Lerp with t = MoveSpeed × deltaTime covers a fixed share of the remaining gap each
            // frame: at MoveSpeed 1 and 50 frames a second that is 2%, so on a 1000-pixel screen x
            // goes from 1000 toward 500 and is about 682 after one second.
            inset.x = Mathf.Lerp(inset.x, Pos1, MoveSpeed * Time.deltaTime);
            GetComponent<GUITexture>().pixelInset = inset;
            rightInset = RightGUI.pixelInset;
            rightInset.x = Mathf.Lerp(rightInset.x, 0, MoveSpeed * Time.deltaTime);
            RightGUI.pixelInset = rightInset;
            yield return null;
        }

    }

    public IEnumerator ComeOut()
    {
        if (!Come) yield break;
        // Clearing Come ends ComeIn's loop on its next step and lets a later Load start a new
        // transition.
        Come = false;
        // The target lies 10 pixels past the edge because Lerp only approaches its target; aiming
        // at Screen.width itself would never end the loop below.
        var OPos1 = Screen.width + 10;
        var OPos2 = -Screen.width / 2;
        while ((GetComponent<GUITexture>().pixelInset.x) < Screen.width)
        {
            Rect inset = GetComponent<GUITexture>().pixelInset;
            inset.x = Mathf.Lerp(inset.x, OPos1, MoveSpeed * Time.deltaTime);
            GetComponent<GUITexture>().pixelInset = inset;
            Rect rightInset = RightGUI.pixelInset;
            rightInset.x = Mathf.Lerp(rightInset.x, OPos2, MoveSpeed * Time.deltaTime);
            RightGUI.pixelInset = rightInset;
            yield return null;
        }

        GetComponent<GUITexture>().enabled = false;
        RightGUI.enabled = false;
    }

    public IEnumerator FadeIn()
    {
        GetComponent<GUITexture>().enabled = true;

        // Alpha rises by a fixed 0.02 per frame, so from 0 it takes 25 frames, whatever the frame
        // time.
        while (GetComponent<GUITexture>().color.a < 0.5f)
        {
            Color color = GetComponent<GUITexture>().color;
            color.a = color.a + 0.02f;
            GetComponent<GUITexture>().color = color;
            yield return null;
        }
    }

    public IEnumerator FadeOut()
    {
        if (!Come) yield break;
        Come = false;
        while (GetComponent<GUITexture>().color.a > 0.5f)
        {
            Color color = GetComponent<GUITexture>().color;
            color.a = color.a - 0.03f;
            GetComponent<GUITexture>().color = color;
            yield return null;
        }

        GetComponent<GUITexture>().enabled = false;


    }
}
