/*
 * Stops this object where it hits anything tagged target, ground or RandomTarget by turning off
 * its gravity and zeroing its velocity. All three tag branches do the same thing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Collision3 : MonoBehaviour
{
  private List<GameObject> currentCollisions = new List<GameObject>();

 

  public GameObject Object;

 

  void OnCollisionEnter(Collision target)
  {
    // Tag comparison with Equals is exact and case-sensitive.
    if (target.gameObject.tag.Equals("target"))
    {

      // Zeroing velocity alone would let gravity pull it again on the next step, so gravity is
      // switched off as well.
      GetComponent<Rigidbody>().useGravity = false;
         GetComponent<Rigidbody>().velocity = Vector3.zero;
    
    }
    if (target.gameObject.tag.Equals("ground"))
    {

      GetComponent<Rigidbody>().useGravity = false;
         GetComponent<Rigidbody>().velocity = Vector3.zero;
    
    }

    if (target.gameObject.tag.Equals("RandomTarget"))
    {

      GetComponent<Rigidbody>().useGravity = false;
         GetComponent<Rigidbody>().velocity = Vector3.zero;
    
    }
  }
}
