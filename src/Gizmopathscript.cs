/*
 * Draws, in the editor's scene view, lines joining this object's children in hierarchy order, with
 * a wire sphere of radius 0.3 at each child after the first; the child list is rebuilt on every
 * gizmo pass.
 */
using UnityEngine;
using System.Collections.Generic;
public class Gizmopathscript : MonoBehaviour
{
	public Color raycolor = Color.blue;
	Transform theArray;
	public List<Transform> path_objs = new List<Transform>();
	void OnDrawGizmos()
	{
		Gizmos.color = raycolor;
		
		// GetComponentInChildren checks this object first, so this gives its own Transform, whose
		// iteration walks the direct children.
		theArray = GetComponentInChildren<Transform> ();
		
		path_objs.Clear ();
		foreach(Transform path_obj in theArray) {
			if(path_obj != transform) {
				path_objs.Add(path_obj);
				
			}
		}
		for(int i = 0; i <= path_objs.Count-1; i++) {
			Vector3 pos = path_objs[i].position;
		
				if(i > 0) {
					Vector3 prev = path_objs[i-1].position;
					Gizmos.DrawLine(prev, pos);
					Gizmos.DrawWireSphere(pos, 0.3f);
				}
		}
	}
		void Start ()
		{
			
		
		}
	
		void Update ()
		{
		}
	}
