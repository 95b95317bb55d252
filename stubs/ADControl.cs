// Stand-in for the bridge to the outside ad and parents-center service: it shows no ad and decides
// nothing. Each Show call prints what it was asked to show; the callbacks are raised only when the
// player's `ad` commands or a test say that the service sent them.
using System;
using UnityEngine;

public class ADControl
{
	static ADControl instance = new ADControl();

	public static ADControl getInstance() { return instance; }

	public bool IsCanShowRest, IsShow;
	public delegate void panelRestShow();
	public panelRestShow PanelRestShowCallBack;
	public Action<string> MiniGameCallBack;
	public Action<Sprite> IconShowCallBack;
	public Action<string, object[]> HomeButtonCallBack;

	public void ShowTableScreenEnum(string screen) { Engine.print("ad service: screen " + screen); }
	public void ShowGameCenter() { Engine.print("ad service: game center"); }
	public void ShowGameRecommend() { Engine.print("ad service: game recommend"); }
	public void ShowIconAD() { Engine.print("ad service: icon ad"); }
	public void ShowParentsCenter() { Engine.print("ad service: parents center"); }

	/// <summary>Rest time reaches the panels only while IsCanShowRest is true.</summary>
	public void sendRest() { if (IsCanShowRest && PanelRestShowCallBack != null) PanelRestShowCallBack(); }
	public void sendMiniGame(string result) { if (MiniGameCallBack != null) MiniGameCallBack(result); }
	public void sendHomeButton(string button, object[] values) { if (HomeButtonCallBack != null) HomeButtonCallBack(button, values); }
	public void sendIcon(Sprite icon) { if (IconShowCallBack != null) IconShowCallBack(icon); }
}
