/*
 * Drives the main-menu cabinet scene. The menu canvas starts hidden, and each frame Update reads
 * three inputs: the return flags on setUpScript.set, the camera animator's layer-2 state and the
 * screen orientation. From them it sets camera animator bools and layer weights and shows or hides
 * the hide objects. UI buttons call TitleToMenu, move, moveBack, LeftSide, RightSide and
 * OpenSettings to change the animator bools and the left flag, and Update reacts on later frames.
 * Landscape views use animator layer 1 and portrait views layer 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class DartboardOpen : MonoBehaviour {

    public GameObject settings, credits;
    public GameObject cabinetMesh, mainCamera;
    public GameObject mainMenu;
    public GameObject[] hide;
    public Text openingMessage;
    public Button title;
    public float speed;
    public float horizontalSpeed;
    /// <summary>
    /// cameraMove is true after move and false after moveBack, or once the camera is in the
    /// TitleToMenu state.
    /// </summary>
    public bool open, cameraMove, titleMove, moveAcross, ready;
    /// <summary>
    /// left is set by LeftSide and RightSide and picks both the landscape side pose and the
    /// settings panel position. landscapeReturn is false while a landscape view is applied.
    /// </summary>
    public bool landscapeReturn, left;
    public bool test;
    public Vector3 menuStartPos, menuAcrossPos, titlePos;
    public float cameraSpeed;
    private Animator animCamera, anim;

    void Awake()
    {
        // Both speeds are scaled by the frame time at wake-up and are not recomputed later.
        cameraSpeed = 10f * Time.deltaTime;
        horizontalSpeed = 30f * Time.deltaTime;
        open = true;
        ready = true;
        landscapeReturn = true;
		// The canvas starts disabled and the title unclickable; Update enables both when the
		// camera reaches TitleIdle.
		mainMenu.GetComponent<Canvas>().enabled = false;
        title.interactable = false;
        animCamera = mainCamera.GetComponent<Animator>();
        anim = cabinetMesh.GetComponent<Animator>();
    }

    /// <summary>
    /// Unity calls this after a scene load. Only for build index 1 is the menu's raycaster switched
    /// on, 1.5 seconds later, so the menu takes clicks only after that delay.
    /// </summary>
    void OnLevelWasLoaded()
    {
        if (Application.loadedLevel == 1)
        {
            Invoke("stopOverlap", 1.5f);
        }
    }

    void stopOverlap()
    {
        mainMenu.GetComponent<GraphicRaycaster>().enabled= true;
    }

    void Update()
    {
        // Returning from career mode jumps the camera to its right-side idle and the doors to
        // open. The flag is then cleared, so this runs once.
        if (setUpScript.set.backFromCareer == true)
        {
            animCamera.Play("RightIdle");
            animCamera.SetBool("Right", true);
            mainMenu.SetActive(true);
            mainMenu.GetComponent<Canvas>().enabled = true;
            anim.Play("DoorsOpenIdle");
            setUpScript.set.backFromCareer = false;
        }
        // resetBool clears this flag half a second later. Until then the block repeats every frame
        // and schedules another resetBool each time.
        if (setUpScript.set.backFromTournament == true)
        {
            animCamera.Play("LeftIdle");
            animCamera.SetBool("Right", false);
            animCamera.SetBool("Title", true);
            mainMenu.SetActive(true);
            mainMenu.GetComponent<Canvas>().enabled = true;
            anim.Play("DoorsOpenIdle");
            Invoke("resetBool", 0.5f);
        }
        // Reaching TitleIdle on layer 2 makes the title button usable and shows the menu.
        if (animCamera.GetCurrentAnimatorStateInfo(2).IsName("TitleIdle"))
        {
            title.interactable = true;
            mainMenu.SetActive(true);
            mainMenu.GetComponent<Canvas>().enabled = true;
        }
        if (animCamera.GetCurrentAnimatorStateInfo(2).IsName("TitleToMenu"))
        {
            title.interactable = false;
            openingMessage.enabled = false;
            cameraMove = false;
        }
      
        // Together with the next block, this covers every portrait frame after a landscape pass,
        // whatever cameraMove is. landscapeReturn becomes true, so the switch to layer 2 and the
        // reshowing of hide run once per return from landscape.
        if (Screen.orientation == ScreenOrientation.Portrait && !landscapeReturn && cameraMove || Screen.orientation == ScreenOrientation.PortraitUpsideDown && cameraMove && !landscapeReturn) 
        {
            landscapeReturn = true;
            animCamera.SetLayerWeight(1, 0);
            animCamera.SetLayerWeight(2, 1);
            for (int x = 0; x < hide.Length; x++)
            {
                hide[x].SetActive(true);
            }
        }
        if (Screen.orientation == ScreenOrientation.Portrait && !landscapeReturn && !cameraMove || Screen.orientation == ScreenOrientation.PortraitUpsideDown && !cameraMove && !landscapeReturn)
        {
            landscapeReturn = true;
            animCamera.SetLayerWeight(1, 0);
            animCamera.SetLayerWeight(2, 1);
            for (int x = 0; x < hide.Length; x++)
            {
                hide[x].SetActive(true);
            }
        }
        if ( Screen.orientation == ScreenOrientation.Portrait && mainMenu.activeSelf || Screen.orientation == ScreenOrientation.PortraitUpsideDown && mainMenu.activeSelf)
        {
            animCamera.SetBool("LandscapeL", false);
            animCamera.SetBool("LandscapeR", false);
        }

        // Landscape with the menu active uses layer 1 with no side pose and hides the hide
        // objects. landscapeReturn is set false here, so the next portrait frame restores.
        if( (Screen.orientation == ScreenOrientation.LandscapeLeft && mainMenu.activeSelf) || (Screen.orientation == ScreenOrientation.LandscapeRight && mainMenu.activeSelf) )
        {
            animCamera.SetLayerWeight(1, 1);
            animCamera.SetLayerWeight(2, 0);
            animCamera.SetBool("LandscapeL", false);
            animCamera.SetBool("LandscapeR", false);
            landscapeReturn = false;
            for (int x = 0; x < hide.Length; x++)
            {
                hide[x].SetActive(false);
            }
        }

        // With the menu inactive, left picks LandscapeL here or LandscapeR in the next block.
        // Neither bool is cleared until a frame where the menu is active.
        if ((Screen.orientation == ScreenOrientation.LandscapeLeft && !mainMenu.activeSelf && left) || (Screen.orientation == ScreenOrientation.LandscapeRight && !mainMenu.activeSelf && left))
        {
            animCamera.SetLayerWeight(1, 1);
            animCamera.SetLayerWeight(2, 0);
            animCamera.SetBool("LandscapeL", true);
            landscapeReturn = false;
            for (int x = 0; x < hide.Length; x++)
            {
                hide[x].SetActive(false);
            }
        }
        if ((Screen.orientation == ScreenOrientation.LandscapeLeft && !mainMenu.activeSelf && !left) || (Screen.orientation == ScreenOrientation.LandscapeRight && !mainMenu.activeSelf && !left))
        {
            animCamera.SetLayerWeight(1, 1);
            animCamera.SetLayerWeight(2, 0);
            animCamera.SetBool("LandscapeR", true);
            landscapeReturn = false;
            for (int x = 0; x < hide.Length; x++)
            {
                hide[x].SetActive(false);
            }
        }
    }

    void resetBool()
    {
        setUpScript.set.backFromTournament = false;
    }

    /// <summary>
    /// Both branches give the panels the same size and differ only in x. The Vector3 positions
    /// convert to Vector2, so the z of 9 is dropped.
    /// </summary>
    public void OpenSettings()
    {
        if (left == true)
        {
            settings.GetComponent<RectTransform>().sizeDelta = new Vector2(289.125f, 514f);
            settings.GetComponent<RectTransform>().anchoredPosition = new Vector3(1.24f, 4.25f, 9f);
            credits.GetComponent<RectTransform>().sizeDelta = new Vector2(289.125f, 514f);
            credits.GetComponent<RectTransform>().anchoredPosition = new Vector3(1.38f, 4.25f, 9f);
        }
        else if (left == false)
        {
            settings.GetComponent<RectTransform>().sizeDelta = new Vector2(289.125f, 514f);
            settings.GetComponent<RectTransform>().anchoredPosition = new Vector3(32.65f, 4.25f, 9f);
            credits.GetComponent<RectTransform>().sizeDelta = new Vector2(289.125f, 514f);
            credits.GetComponent<RectTransform>().anchoredPosition = new Vector3(32.89f, 4.25f, 9f);
        }
    }

    /// <summary>
    /// Update notices the resulting TitleToMenu state and disables the title and opening message.
    /// </summary>
    public void TitleToMenu()
    {
        animCamera.SetBool("Title", true);
    }

    public void LeftSide()
    {
        left = true;
    }

    public void RightSide()
    {
        left = false;
    }

    public void move()
    {
        animCamera.SetBool("Right", true);
        cameraMove = true;
    }

    public void moveBack()
    {
        animCamera.SetBool("Right", false);
        cameraMove = false;
    }
}
