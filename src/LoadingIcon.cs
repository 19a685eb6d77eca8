/*
 * Keeps the Icon child visible only while the Connecting child is visible, and spins Icon during
 * that time.
 */
using UnityEngine;

public class LoadingIcon : MonoBehaviour 
{
    public LoadingIcon()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        transform.FindChild("Icon").renderer.enabled = transform.FindChild("Connecting").renderer.enabled;
        if (transform.FindChild("Connecting").renderer.enabled)
        {
            transform.FindChild("Icon").RotateAroundLocal(new Vector3(0, 0, 1), -0.01f);
        }
    }
}
