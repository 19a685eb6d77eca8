/*
 * Component whose constructor, Start, Update and Open have empty bodies.
 */
using UnityEngine;

public class OFManager : MonoBehaviour
{	public OFManager()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

	public void Open()
	{
	}
}
