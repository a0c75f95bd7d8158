/*
 * Downloads an XML list of games for the current platform, picks one at random and draws it as a
 * clickable promo panel on the left of the screen. Start picks the feed by platform and Amazon
 * flag, waits for it and passes the game nodes to ProcessGames, which fills the text and link and
 * starts setThumb to fetch the thumbnail and set loaded. OnGUI draws only after that, while hide
 * is false and Utility is not loading.
 */
using System;
using System.Collections;
using System.Xml;
using UnityEngine;

public class CPNew : MonoBehaviour
{
	public static CPNew instance;

	public bool hide;

	private int id;

	private string promoText;

	private string thumbURL;

	private string link;

	public Texture2D background;

	public GUISkin gS;

	private bool loaded;

	private Texture2D image;

	private string text;

	private Utility util;

	private string crossPromoXMLUrlIOS = "http://promo.example/feed/games.xml";

	private string crossPromoXMLUrlWeb = "http://promo.example/feed/games.xml";

	private string crossPromoXMLUrlAndroid = "http://promo.example/feed/games.xml";

	private string crossPromoXMLUrlAmazon = "http://promo.example/feed/games.xml";

	private void Awake()
	{
		// The last instance to wake becomes the shared handle other scripts use to set hide.
		CPNew.instance = this;
	}

	private IEnumerator Start()
	{
		this.hide = false;
		WWW www;
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Utility.instance.amazon)
			{
				www = new WWW(this.crossPromoXMLUrlAmazon);
			}
			else
			{
				www = new WWW(this.crossPromoXMLUrlAndroid);
			}
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			www = new WWW(this.crossPromoXMLUrlIOS);
		}
		else
		{
			www = new WWW(this.crossPromoXMLUrlWeb);
		}
		yield return www;
		if (www.error == null)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, parsing cannot pull in external entities or DTDs.
			doc.XmlResolver = null;
			doc.LoadXml(www.text);
			XmlNodeList nodes = doc.SelectNodes("games/game");
			this.ProcessGames(nodes);
		}
		else
		{
			Debug.Log("ERROR: " + www.error);
		}
		yield return null;
	}

	private void ProcessGames(XmlNodeList nodes)
	{
		// Flooring a value in [1, 3.99) yields 1, 2 or 3, e.g. 2.7 gives 2, and it is matched
		// against each game's id attribute. If no id matches, loaded stays false and nothing is
		// drawn.
		double pickedId = Math.Floor(UnityEngine.Random.Range(1f, 3.99f));
		foreach (XmlNode xmlNode in nodes)
		{
			if (pickedId == Convert.ToInt16(xmlNode.Attributes.GetNamedItem("id").Value))
			{
				this.promoText = xmlNode.SelectSingleNode("promoText").InnerText;
				this.thumbURL = xmlNode.SelectSingleNode("thumbURL").InnerText;
				this.link = xmlNode.SelectSingleNode("Link").InnerText;
				this.text = this.promoText;
				base.StartCoroutine("setThumb");
			}
		}
	}

	private IEnumerator setThumb()
	{
		WWW www = new WWW(this.thumbURL);
		yield return www;
		this.image = www.texture;
		this.loaded = true;
	}

	private void OnGUI()
	{
		if (Utility.instance != null && !Utility.instance.loading && this.loaded && !this.hide)
		{
			GUI.skin = this.gS;
			// Font and panel scale with screen width. On a 1000-pixel-wide screen the font is 22
			// and the panel is 250 by 300, placed 40% down the screen.
			GUI.skin.label.fontSize = (int)(0.0225f * Screen.width);
			Rect position = new Rect(Screen.width * 0.02f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.width * 0.3f);
			if (GUI.Button(position, string.Empty))
			{
				Application.OpenURL(this.link);
			}
			GUI.DrawTexture(position, this.background);
			position.x += 0.025f * Screen.width;
			position.y += Screen.width * 0.02f;
			position.height = Screen.width * 0.05f;
			position.width = Screen.width * 0.2f;
			this.OutlinedText(position, this.text);
			position.y += Screen.width * 0.05f;
			position.height = position.width;
			GUI.DrawTexture(position, this.image);
		}
	}

	public void OutlinedText(Rect r, string text)
	{
		this.DrawOutline(r, text);
		Color textColor = GUI.skin.label.normal.textColor;
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(r, text);
		GUI.skin.label.normal.textColor = textColor;
	}

	public void DrawOutline(Rect r, string text)
	{
		int border = 1;
		r.x -= border;
		GUI.Label(r, text);
		r.x += border * 2;
		GUI.Label(r, text);
		r.x -= border;
		r.y -= border;
		GUI.Label(r, text);
		r.y += border * 2;
		GUI.Label(r, text);
	}
}
