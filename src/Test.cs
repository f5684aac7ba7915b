/*
 * Pushes the inspector's emission rate and looping flag onto the referenced Sparks component every
 * frame.
 */
using UnityEngine;
using ParticlesSystemLibrary;
using Varwin.Public;

public class Test : MonoBehaviour
{	
	public float Emiss = 1f;
	
	public bool IsLooping;

	public Varwin.Types.Sparks_d244709673014cc599addf1eeb600025.Sparks Sparks;
	void Update()
	{
		
		Sparks.EmissionRate = Emiss;
		Sparks.IsLooping = IsLooping;
	}
}
