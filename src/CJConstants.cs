/*
 * Declares an empty class whose only member is a no-argument constructor.
 */
using UnityEngine;

public class CJConstants {

	public CJConstants()
	{

	}
}
