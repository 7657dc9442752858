/*
 * SetLightGone(true) hides the light, and false shows it, growing it from zero scale over 0.4
 * seconds. Dispose also destroys the GameObject.
 */
using UnityEngine;

public class LevelIcon : Sprite {
		
		public Animator light;
	
	public LevelIcon()
	{

	}

public void SetLightGone(bool BOOL)
{

if(BOOL)
{
light.gameObject.SetActive(false);

}else{

light.gameObject.SetActive(true);

iTween.ScaleFrom(light.gameObject, iTween.Hash("scale",new Vector3(0, 0, 0), "time", .4));
}

}

public void  Dispose ()
{
base.Dispose ();
GameObject.Destroy (this.gameObject);

}
}
