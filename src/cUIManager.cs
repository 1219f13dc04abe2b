using System;
using System.Collections.Generic;

using UnityEngine;
using ElneRex;
using UnityEngine.UI;
using ElneRex.Store;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;


//manages all the interaction with the game Unity UI elements
public class cUIManager : MonoBehaviour
{
	//store all pages from the UI
	private Dictionary<cPage.ePage, cPage> m_Pages = new Dictionary<cPage.ePage, cPage>();

	//store all the text that updates text value and its Key Value
	private Dictionary<cTextUpdater.eText, cTextUpdater> m_TextToUpdate = new Dictionary<cTextUpdater.eText, cTextUpdater>();

	//store all pages in a list
	private List<cPage> m_PageList = new List<cPage>();

    //fat UI Camera
    public Camera m_UICamera;

    //Borders stuff
    [HideInInspector] public static float m_SafeBorderTop = 0.0f;
    [HideInInspector] public static float m_SafeBorderBottom = 0.0f;
    [HideInInspector] public static float m_SafeBorderLeft = 0.0f;
    [HideInInspector] public static float m_SafeBorderRight = 0.0f;

    [HideInInspector] public float m_UIBorderTop = 0.0f;
    [HideInInspector] public float m_UIBorderBottom = 0.0f;
    [HideInInspector] public float m_UIBorderLeft = 0.0f;
    [HideInInspector] public float m_UIBorderRight = 0.0f;

    //fat UI holder
    private Transform m_UIHolder;
    //UI canvas scaler
    private CanvasScaler m_CanvasScaler;
    [HideInInspector] public Vector2 m_OriginalReferenceRes = new Vector2();

    //original screen resolution
    public Resolution m_OriginalResolution;
    //native resolution (it diifers on different devices)
    public Resolution m_NativeResolution;

    private void Awake()
    {
        // check that master manager is available , if not then go back to first scene
        if (cFatStoreManager.GetInstance()==null || cMasterManager.GetInstance()==null)
        {
           SceneManager.LoadScene("LoadingScene");
        } else cMasterManager.GetInstance().m_UIMAnager = this;

        //store original resolution for the target device
        m_OriginalResolution = Screen.currentResolution;
        m_NativeResolution = m_OriginalResolution;
#if UNITY_ANDROID
        AndroidJavaObject fatActivity = FatApp_AndroidJava.GetCurrentActivity();
        AndroidJavaObject window = fatActivity.Call<AndroidJavaObject>("getWindow");
        AndroidJavaObject decorView = window.Call<AndroidJavaObject>("getDecorView");
        m_NativeResolution.width = decorView.Call<int>("getWidth");
        m_NativeResolution.height = decorView.Call<int>("getHeight");

        float h = m_NativeResolution.height;
        float w = m_NativeResolution.width;
        float f_OldCamSize = Camera.main.orthographicSize;
        if (h>(w*2f))//scaler aspects over 1:2
        {
            float d_AvgScaler = 16f/9f;
            float d_CurScaler = h / w;
            Camera.main.orthographicSize = (Camera.main.orthographicSize) + (d_CurScaler - d_AvgScaler) * (12.05f - Camera.main.orthographicSize)/(2.1653333f - d_AvgScaler);
        }
#endif
    }

    //Locate all needed objects to operate
    void Start()
	{
        //get objects which are needed for UI managing
        if (m_UICamera == null)
        {
            Camera[] lCams = FindObjectsOfType<Camera>();
            int iCount = lCams.Length;
            for (int i = 0; i < iCount; i++)
            {
                if (lCams[i].name.CompareTo("UICamera")==0)
                {
                    m_UICamera = lCams[i];
                    break;
                }
            }
        }
        m_UIHolder = FindUIHolder();
        m_CanvasScaler = m_UIHolder.GetComponent<CanvasScaler>();

        m_OriginalReferenceRes = m_CanvasScaler.referenceResolution;
        

        //calculate UI Borders
        RecalculateUIBorders();
    }

    //sets safe areas for UI
    //Values are provided in pixels for original device
    public static void SetSafeAreas(float fTop, float fBottom, float fLeft, float fRight)
    {
        m_SafeBorderTop = fTop;
        m_SafeBorderBottom = fBottom;
        m_SafeBorderLeft = fLeft;
        m_SafeBorderRight = fRight;

        if (cMasterManager.GetInstance().m_UIMAnager)
        {
            cMasterManager.GetInstance().m_UIMAnager.RecalculateUIBorders();
        }
    }

    //recalculate UI borders for native device resolution
    //target device borders are read from static variables
    public void RecalculateUIBorders()
    {
        float fBaseHeight = m_NativeResolution.height;
        float scaler = m_OriginalReferenceRes.y / fBaseHeight;

        m_UIBorderTop = m_SafeBorderTop * scaler;
        m_UIBorderBottom = m_SafeBorderBottom * scaler;
        m_UIBorderLeft = m_SafeBorderLeft * scaler;
        m_UIBorderRight = m_SafeBorderRight * scaler;
    }

    public Transform FindUIHolder()
    {
        CanvasScaler [] lUIObjects = FindObjectsOfType<CanvasScaler>();
        int iUIObjCount = lUIObjects.Length;

        for (int i = 0; i < iUIObjCount; i++)
        {
            if (lUIObjects[i].name.CompareTo("UI") == 0)
            {
                return lUIObjects[i].transform;
            }
        }
        Debug.LogError("Couldn't find UI holder object, make sure that it is present in the scene and has Canvas Scaler component assigned");
        return null;
    }

    //show specified page
    public void ShowPage(cPage.ePage page)
    {
        if (m_Pages.ContainsKey(page))
        {
            m_Pages[page].Show();
        }
    }

    //hide specified page
    public void HidePage(cPage.ePage page)
    {
        if (m_Pages.ContainsKey(page))
        {
            m_Pages[page].Hide();
        }
    }

    //Check if page is active
    public bool IsPageActive(cPage.ePage page)
    {
        if (m_Pages.ContainsKey(page))
        {
            return m_Pages[page].IsPageActive();
        }
        return false;
    }

    //fetch number of times page was shown
    public int GetPageShownCount(cPage.ePage page)
    {
        if (m_Pages.ContainsKey(page))
        {
            return m_Pages[page].GetShownCount();
        }
        return 0;
    }

	//Register dictionary of pages and store its reference
	public void RegisterPage(cPage.ePage page, cPage pageObject)
	{
		m_Pages.Add(page, pageObject);
		m_PageList.Add(pageObject);
	}

	//Register dictionary of text field and links it to a key value to be fetched later
	public void RegisterText(cTextUpdater.eText text, cTextUpdater textUpdater)
	{
		m_TextToUpdate.Add(text, textUpdater);
	}

	//Update text value to the desired one using text key
	public void UpdateText(cTextUpdater.eText text, string value)
	{
		if (m_TextToUpdate.ContainsKey(text))
		{
			m_TextToUpdate[text].UpdateText(value);
		}
	}

	public bool IsTransitioning()
	{
		for (int i = 0; i < m_PageList.Count; i++)
		{
			if (m_PageList[i].IsInTransition())
				return true;
		}
		return false;
	}

	public Animator GetPageAnimator(cPage.ePage page)
	{
		if (m_Pages.ContainsKey(page))
		{
			return m_Pages[page].GetAnimator();
		}
		return null;
	}
}
