/*
 * After each scene load, creates an EventSystem with a force-active standalone input module if the
 * scene has none.
 */
using UnityEngine.SceneManagement;
using UnityEngine;  
using UnityEngine.EventSystems;  
public class EventSystemChecker : MonoBehaviour
{
	
	private void OnLevelWasLoaded()
	{
		if (!FindObjectOfType<EventSystem>())
		{
			var eventSystem = new GameObject("EventSystem");
			eventSystem.AddComponent<EventSystem>();
			eventSystem.AddComponent<StandaloneInputModule>().forceModuleActive = true;
		}
	}
}
