using System.Collections;
using UnityEngine;

/// <summary>
/// Popup built from a list of poppara: titles, texts and buttons are created from the linked
/// prefabs and laid out from top to bottom. A button hides the popup, and then its ButtonName goes
/// to Game.PopUpCloseHandle.
/// </summary>
public class Popup : WindowsBase
{
	public GameObject[] Titles;
	public GameObject[] Texts;
	/// <summary>
	/// Indexed by title_id: 0 like, 1 nolike, 2 close, 3 view.
	/// </summary>
	public GameButton[] Buttons;
	/// <summary>
	/// Holder of the recommended app's icon; the loaded picture goes on its renderer.
	/// </summary>
	public GameObject Icon;

	private ArrayList ButtonList = new ArrayList();
	private float NextY = 1.3f;
	private float LineHeight = 0.6f;
	private bool Closing = false;

	public void init(ArrayList paras)
	{
		// Centred on the page that opened it.
		transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
		foreach (poppara para in paras)
		{
			if (para.type == 0)
			{
				AddPart(Titles[para.title_id]);
			}
			else if (para.type == 1)
			{
				AddPart(Texts[para.title_id]);
			}
			else if (para.type == 2 || para.type == 3)
			{
				AddButton(para);
			}
			else if (para.type == 4)
			{
				GameObject icon = AddPart(Icon);
				StartCoroutine(LoadIcon(icon));
			}
		}
		base.init();
	}

	private GameObject AddPart(GameObject link)
	{
		GameObject part = (GameObject)Instantiate(link);
		part.transform.parent = transform;
		part.transform.localPosition = new Vector3(0, NextY, -0.1f);
		NextY -= LineHeight;
		return part;
	}

	private void AddButton(poppara para)
	{
		GameButton button = (GameButton)Instantiate(Buttons[para.title_id]);
		button.transform.parent = transform;
		// Named after the button, so it can be found by that name.
		button.gameObject.name = para.ButtonName;
		if (para.type == 3)
		{
			// The close button sits in the top right corner.
			button.transform.localPosition = new Vector3(2.2f, 1.6f, -0.1f);
		}
		else
		{
			button.transform.localPosition = new Vector3(0, NextY, -0.1f);
			NextY -= LineHeight;
		}
		// Clickable only once the popup is in.
		button.gameObject.collider2D.enabled = false;
		string name = para.ButtonName;
		button.addEventListener(Event.EVENT_MOUSE_UP, () => ButtonHandle(name));
		ButtonList.Add(button);
	}

	private IEnumerator LoadIcon(GameObject icon)
	{
		WWW www = new WWW(GameData.ServerHost + GameData.image_Path + GameData.tujian_icon);
		yield return www;
		if (www.error == null && icon != null && icon.renderer != null)
		{
			icon.renderer.material.mainTexture = www.texture;
		}
	}

	protected void WindowsIn()
	{
		SetButtonsEnabled(!Closing);
	}

	private void ButtonHandle(string buttonName)
	{
		if (Closing)
			return;
		Closing = true;
		SetButtonsEnabled(false);
		if (Game.Control != null)
			Game.Control.Sound.PlaySound(GameConfig.ButtonClip);
		Hide(buttonName);
	}

	protected void WindowsOut(string type)
	{
		// PopUpCloseHandle disposes this popup.
		Game.PopUpCloseHandle(type);
	}

	private void SetButtonsEnabled(bool enabled)
	{
		foreach (GameButton button in ButtonList)
		{
			if (button != null)
				button.gameObject.collider2D.enabled = enabled;
		}
	}

	public void Dispose()
	{
		base.Dispose();
		Destroy(gameObject);
	}
}
