/*
 * Fits this object's camera to the screen against an 800 by 480 design at 100 pixels per unit, and
 * publishes clip_width for layout.
 */
using UnityEngine;

public class ScreenAdaptation: AdapteInterface {
	public Camera[] cameras;
	public static float clip_width;
	public static float width=800;
	public static float height=480;
	public static float SourceX;
	public static float SourceY;
	public static float maxRatio=0.668f;
	public void Adaptation(){
		
		Camera camera=base.gameObject.camera;
		float tmpWidth=width;
		float tmpHeight=height;
		float myScale = (float)Screen.height / Screen.width;
		
		if (tmpHeight / tmpWidth < myScale) {
			// Screens taller than 5:3 crop the design width, with the ratio capped at 0.668. A
			// 960×640 screen gives a width of 720 and a clip_width of 0.4; wider screens only set
			// the aspect.
			if(myScale>maxRatio)
			{
				tmpWidth= height/maxRatio;
			}else{
				tmpWidth=Screen.width * height / Screen.height;
			}

			camera.orthographicSize = (tmpHeight/ 100) / 2;
			camera.aspect = tmpWidth / tmpHeight;
			clip_width=(width-tmpWidth)/2/100;
			CoordinateSystem.Reinit((int)tmpWidth,height);
			SourceX=0;
			SourceY=0;
		}else{
			camera.aspect = tmpWidth / tmpHeight;
		}
	}
	public void init ()
	{
		Adaptation ();
	}

}
