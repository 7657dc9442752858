/*
 * Builds a tip bubble that points at a spot. init reads Para: an int "N" chooses the tip content
 * and its row count, and the floats "x" and "y" give the target in Unity units. It stretches the
 * centre background to fit the content, places the top and bottom pieces around it in Flash units,
 * and puts the bubble on whichever side of the target has room, with an arrow turned toward the
 * target. Dispose destroys the arrow before the window itself.
 */
using UnityEngine;
using System.Collections;

public class TipWIndowsScript : WindowsBase {
	public GameObject TipInfo;
	public GameObject CloseButton;
	public GameObject Top_BG;
	public GameObject Center_BG;
	public GameObject Buttom_BG;
	public GameObject[] Tip_link;
	public int[] Tip_row;
	public Animator Arrow_link;
	private Animator Arrow_Obj;

	private float top_height = 24;
	private float center_height = 24;
	private float buttom_height = 24;
	private float row_height = 26;
	private float arrow_height = 55;

	public void init(Hashtable Para){
		int N = (int)Para["N"];
		// Para values are unboxed with direct casts, so "N" must be an int and "x" and "y" must be
		// floats. y is multiplied by 100 before the Flash conversion, and the positions below
		// divide by 100 to convert back.
		float yFlashY = CoordinateSystem.UnityYToFlashY( (float)Para["y"] * 100 );

		float tipH = Tip_row [N] * row_height;

		GameObject TipMv =  Instantiate (Tip_link [N]) as GameObject;
		TipMv.transform.parent = TipInfo.transform;
		TipMv.transform.position = new Vector3(0,0.1f,0);

		
		// For example, 3 rows give tipH 78, center_H 88, and a centre scale of 88/24 ≈ 3.67.
		float center_H = tipH+10;
		
		Center_BG.transform.localScale = new Vector3(1,center_H / center_height,1);
		
		float centerFlashY = CoordinateSystem.UnityYToFlashY(Center_BG.transform.position.y);
		
		// The top and bottom pieces sit edge to edge with the stretched centre: each is offset
		// from the centre's Flash y by half the centre's height plus half its own.
		float top_flashY = centerFlashY - center_H/2 - top_height/2;
		float buttom_flashY = centerFlashY + center_H/2 + buttom_height/2;

		Top_BG.transform.position = new Vector3(0,CoordinateSystem.FlashYToUnityY(top_flashY) / 100,0);
		Buttom_BG.transform.position = new Vector3(0,CoordinateSystem.FlashYToUnityY(buttom_flashY) / 100,0);
		CloseButton.transform.position = new Vector3(0,Buttom_BG.transform.position.y-0.14f,CloseButton.transform.position.z);
		CloseButton.GetComponent<GameButton>().addEventListener(Event.EVENT_MOUSE_UP, (Game as TipEx).CloseTipHandle);

		float tipHeight = top_height + center_H + buttom_height+10;
		
		Arrow_Obj =  Instantiate(Arrow_link) as Animator;

		Arrow_Obj.transform.parent = base.transform;
		// If going from the target by the bubble height, the arrow height and 20 in Flash y would
		// pass Clip_height - 100, the bubble is placed at a higher Unity y than the arrow;
		// otherwise it goes lower.
		if(yFlashY + tipHeight + arrow_height + 20 > CoordinateSystem.Clip_height - 100)
		{
			Arrow_Obj.transform.position = new Vector3((float)Para["x"], (float)Para["y"],0);
			float tipX = TipInfo.transform.position.x;
			float tipY = Arrow_Obj.transform.position.y + arrow_height / 100 + buttom_height/100+center_H/2/100;
			// Atan2 of the arrow position minus the tip position gives the arrow's angle in
			// degrees. When x matches, a bubble straight above gives -90 and one straight below
			// gives 90.
			float Ros = Mathf.Atan2(Arrow_Obj.transform.position.y - tipY,Arrow_Obj.transform.position.x - tipX) * 180 / Mathf.PI;
			Arrow_Obj.transform.eulerAngles = new Vector3(0,0,Ros);
			TipInfo.transform.position = new Vector3(tipX,tipY,0);
		}
		else
		{
			Arrow_Obj.transform.position = new Vector3((float)Para["x"], (float)Para["y"],0);
			float tipX = TipInfo.transform.position.x;
			float tipY = Arrow_Obj.transform.position.y - arrow_height / 100 - top_height/100-center_H/2/100;
			float Ros = Mathf.Atan2(Arrow_Obj.transform.position.y - tipY,Arrow_Obj.transform.position.x - tipX) * 180 / Mathf.PI;
			Arrow_Obj.transform.eulerAngles = new Vector3(0,0,Ros);
			TipInfo.transform.position = new Vector3(tipX,tipY,0);
		}
		
	}

	public void Dispose()
	{
		
		if(Arrow_Obj != null)
		{
			Destroy(Arrow_Obj.gameObject);
			Arrow_Obj = null;
		}
		
        base.Dispose();
		Destroy (base.gameObject);
	}
}
