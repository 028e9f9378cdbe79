/*
 * Raises the static onInitHomePanel event whenever this object is enabled, so subscribers can
 * refresh.
 */
using UnityEngine;

public class HomePanelInitializer : MonoBehaviour {

    public delegate void HomePanelAction();
    public static event HomePanelAction onInitHomePanel;


	void Start () {
		
	}
	
	void OnEnable () {

        if (onInitHomePanel != null)
            onInitHomePanel();
		
	}
}
