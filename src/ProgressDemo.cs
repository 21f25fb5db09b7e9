/*
 * Drives a progress bar demo scene from one on-screen slider. Start collects ProgressBarController
 * components on direct children, pushes the slider value to them and builds each configured OnGUI
 * bar. OnGUI draws the slider and Back/Next buttons, flags a change when a GUI control reports
 * one, and steps this object along x between positions. Update then copies the slider into every
 * collected bar. Each OnGUI bar is drawn only at the position index it names.
 */
using UnityEngine;
using System.Collections.Generic; 


public class ProgressDemo : MonoBehaviour
{

    /// <summary>
    /// Serializable so arrays of these settings show in the Inspector; Start must run before Draw
    /// because guiBar is created there.
    /// </summary>
    [System.Serializable]
    public class ProgressOnGUIDemo
    {
        public Texture mainTex;
        public Texture secondaryTex;
        public Color color1, color2;
        public ProgressBarController progress;
        public bool isVertical;
        public float minValue;
        public bool normalizeValueToMinMax;
        public int onGUIBarIndex = 3;
        public Rect area = new Rect(10, 10, 200, 40);
        public float capSize = 40;
        public float maxValue = 1;

        private ProgressOnGUI guiBar;

        public void Start()
        {
            guiBar = new ProgressOnGUI(mainTex, secondaryTex, capSize, color1, color2, progress, area, isVertical, minValue, maxValue, normalizeValueToMinMax);
        }
        public void Draw()
        {
            guiBar.Draw();
        }
    }

    public Texture bg;

    public ProgressOnGUIDemo[] onGuiBars;

    public float cameraPosDistance = 15;

    public int positionCount = 10;
    private int positionIndex = 0;

    private List<ProgressBarController> bars;
    float slider = 0.5f;

    bool changed;

    void Start()
    {
        QualitySettings.SetQualityLevel(5);

		bars = new List<ProgressBarController>();

        // Only direct children are searched, not deeper descendants.
        for (int i = 0; i < transform.childCount; i++)
        {
            ProgressBarController bar = transform.GetChild(i).GetComponent<ProgressBarController>();
            if (bar != null)
            {
                bars.Add(bar);
            }
        }

        // Initial push, so bars show the slider's default 0.5 before any input.
        Set();


        for (int i = 0; i < onGuiBars.Length; i++)
        {
            onGuiBars[i].Start();
        }
    }
	
	// Update is called once per frame
	void Update()
	{
		// Set runs here at most once per frame, after OnGUI has marked a change.
		if (changed)
		{
			changed = false;
			Set();
		}
	}

	void OnGUI()
	{
		
		//background and slider
		float height = Screen.height * 0.2f;

		GUI.color = Color.grey;

		if (bg != null)
		{
            GUI.DrawTexture(new Rect(0, Screen.height - height * 0.35f, Screen.width, height * 0.35f), bg);
		}


		GUI.color = Color.white;

		// Layout scales from height, a fifth of the screen height; on a 1080 px screen height is
		// 216, and the slider starts 324 px from the left and about 65 px above the bottom.
		slider = GUI.HorizontalSlider(new Rect(height * 1.5f, Screen.height - height * 0.3f, Screen.width - height * 3, height * 0.25f), slider, 0, 1);
		//name and positions per scene
		GUI.Label(new Rect(height * 1.5f, Screen.height - height * 0.2f, Screen.width - height * 3, height * 0.2f), (positionIndex+1) + "/" + positionCount + " - Use the slider to see how the elements react to different values");



		// GUI.changed is set when a control earlier in this OnGUI pass changed its value, here the
		// slider.
		if (GUI.changed)
		{
			changed = true;
		}

		//back and next buttons
		if (positionIndex > 0 && GUI.Button(new Rect(height * 0.25f, Screen.height - height * 0.3f, height, height * 0.25f), "Back"))
        {
			positionIndex --;

            // Positions are spaced cameraPosDistance apart on x; index 3 with the default 15 puts
            // this object at x = 45.
            transform.position = Vector3.right * positionIndex * cameraPosDistance;
        }

		if (positionIndex < positionCount-1 && GUI.Button(new Rect(Screen.width - height * 1.25f, Screen.height - height * 0.3f, height, height * 0.25f), "Next"))
		{
			positionIndex ++;


            transform.position = Vector3.right * positionIndex * cameraPosDistance;
		}

		//onGui bar demo
		for (int i = 0; i < onGuiBars.Length; i++)
		{
			// With the default onGUIBarIndex of 3, the bar appears on the fourth position,
			// labelled 4/10.
			if (positionIndex == onGuiBars[i].onGUIBarIndex)
			{
				onGuiBars[i].Draw();
			}
		}

	}

	/// <summary>
	/// Writes the same 0 to 1 slider value to every collected bar's Percentile.
	/// </summary>
	void Set()
	{
		for (int i =0; i < bars.Count; i++)
		{
			bars[i].Percentile = slider;
		}
	}
}
