using UnityEngine;
using System.Collections;

/// <summary>
/// On the main camera: opens the level's end dialogs.
/// </summary>
public class GameDialogs : MonoBehaviour {
	public GameObject successPanel;
	public GameObject failedPanel;

	public void Dia_Success()
	{
		successPanel.SetActive(true);
	}

	public void Dia_Failed()
	{
		failedPanel.SetActive(true);
	}
}
