using System.Collections;
using UnityEngine;

/// <summary>
/// The web page popup that WebView opens for a page type (default, strategy guide, notice): the
/// page at url is fetched and its text shown. Its close button removes it.
/// </summary>
public class WebViewTips : MonoBehaviour
{
	public enum WebViewType
	{
		DEFAULT,
		RAIDER,
		NOTICE,
	}

	public WebViewType viewType;
	public string url;
	public UILabel labelContent;
	public GameObject buttonClose;

	public void OpenWebWinow(WebViewType type, string pageUrl)
	{
		viewType = type;
		url = pageUrl;
		UIEventListener.Get(buttonClose).onClick = OnClose;
		StartCoroutine(LoadPage(pageUrl));
	}

	private IEnumerator LoadPage(string pageUrl)
	{
		WWW www = new WWW(pageUrl);
		yield return www;
		if (url == pageUrl)
		{
			labelContent.text = www.error == null ? www.text : www.error;
		}
	}

	private void OnClose(GameObject button)
	{
		WebView.removeWebView();
	}
}
