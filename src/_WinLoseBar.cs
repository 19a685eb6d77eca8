/*
 * Reports each collider moving upward through this trigger to the game manager's CheckBar, on
 * entry and again on every physics step it stays inside.
 */
using UnityEngine;

public class _WinLoseBar : MonoBehaviour {

	public GameObject m_GameManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter( Collider a_other ){
		// Only upward motion counts, so a falling or resting collider, with y velocity at or below
		// zero, is ignored.
		if( a_other.rigidbody.velocity.y > 0 ) {
			m_GameManager.GetComponent<_GameManager>().CheckBar( a_other.gameObject );
		}

	}
	void OnTriggerStay( Collider a_other ){
		if( a_other.rigidbody.velocity.y > 0 ) {
			m_GameManager.GetComponent<_GameManager>().CheckBar( a_other.gameObject );
		}
	}
}
