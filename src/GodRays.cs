/*
 * Shows the child sprites Ray1 and Ray2 and turns them in opposite directions while overloaded.
 * CoreOverload drives this through StartCoreOverload and EndCoreOverload.
 */
using UnityEngine;

public class GodRays : MonoBehaviour 
{	private bool mIsCoreOverloaded;

    private void Start()
    {
		mIsCoreOverloaded = false;
    }

   private void Update()
   {
		if(mIsCoreOverloaded)
        {
            // The step is fixed for each frame, so the rotation speed follows the frame rate.
            transform.FindChild("Ray1").RotateAroundLocal(new Vector3(0, 0, 1), 0.01f);
            transform.FindChild("Ray2").RotateAroundLocal(new Vector3(0, 0, 1), -0.01f);
        }
		else
		{
            // Renderers stay forced off on every idle frame, even if something else enables them.
            transform.FindChild("Ray1").renderer.enabled = false;
            transform.FindChild("Ray2").renderer.enabled = false;
		}
	}

    public void StartCoreOverload()
    {
		mIsCoreOverloaded = true;
        transform.FindChild("Ray1").renderer.enabled = true;
        transform.FindChild("Ray2").renderer.enabled = true;
    }

    public void EndCoreOverload()
    {
        mIsCoreOverloaded = false;
        transform.FindChild("Ray1").renderer.enabled = false;
        transform.FindChild("Ray2").renderer.enabled = false;
    }
}
