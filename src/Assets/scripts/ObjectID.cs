/*
 * Stores an editor-set numeric id, group, group id and name for a game object.
 */
using UnityEngine;

public class ObjectID : MonoBehaviour 
{

	public int ObiectID = 0;
	public int ObjectGroup = 0;
	
	public int ObjectGroupID = 0;
	
	public string ObjectName = "Brak Nazwy";
	
}
