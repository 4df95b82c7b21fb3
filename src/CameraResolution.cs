using UnityEngine;

public class CameraResolution : MonoBehaviour
{
	private int ScreenSizeX=0;
	private int ScreenSizeY=0;


	// Keep a 16:9 viewport by adding letterbox or pillarbox bars
	private void RescaleCamera()
	{
		if(Screen.width==ScreenSizeX && Screen.height==ScreenSizeY)
			return;	// nothing changed

		// set target aspect ratio
		float TargetAspektRatio=16.0f/9.0f;

		// determine the game window's current aspect ratio
		float AppAspektRatio=(float)Screen.width/(float)Screen.height;
		
		// current viewport height should be scaled by this amount
		float Scale=AppAspektRatio/TargetAspektRatio;

		// get camera component
		Camera CameraComponent=GetComponent<Camera>();

		if(Scale<1f)
		{
			// add letter box
			Rect Rect=CameraComponent.rect;

			Rect.width=1f;
			Rect.height=Scale;
			Rect.x=0;
			Rect.y=(1f-Scale)/2f;

			CameraComponent.rect=Rect;
		}
		else
		{
			// add pillarbox
			float PillarboxScale=1f/Scale;

			Rect Rect=CameraComponent.rect;

			Rect.width=PillarboxScale;
			Rect.height=1f;
			Rect.x=(1f-PillarboxScale)/2f;
			Rect.y=0f;

			CameraComponent.rect=Rect;
		}

		ScreenSizeX=Screen.width;
		ScreenSizeY=Screen.height;
	}


	private void OnPreCull()
	{
	    // Never do this in the editor.
	    if (Application.isEditor)
	    {
	        return;
	    }

	    // Store the real rect for later.
	    Rect storedRect = Camera.main.rect;

	    // Clear the whole screen with a full rect so the bars become black.
	    Rect normalRect = new Rect(0f, 0f, 1f, 1f);
	    Camera.main.rect = normalRect;
	    GL.Clear(true, true, Color.black);

	    Camera.main.rect = storedRect;
	}

	private void Start ()
	{
		RescaleCamera();
	}

	private void Update ()
	{
		RescaleCamera();
	}
}
