/*
 * Shows and spins this object only while its parent is tagged Disk_connector, and hides it again
 * once the parent's tag changes.
 */
using UnityEngine;

public class Atom : MonoBehaviour 
{	private bool mWasAtom;
    public void Start()
    {
		mWasAtom = false;
        transform.renderer.enabled = false;
    }

   private void Update()
   {
		if(transform.parent.tag == "Disk_connector")
        {
            transform.RotateAroundLocal(new Vector3(0, 0, 1), 0.1f);			
			// The renderer is switched on once on entering the connector state, not every frame.
			if(!mWasAtom)
			{
				transform.renderer.enabled = true;
			}
			mWasAtom = true;
        }
		else if(mWasAtom)
		{
			transform.renderer.enabled = false;
			mWasAtom = false;
		}
	}
}
