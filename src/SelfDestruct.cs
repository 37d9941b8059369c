/*
 * Destroys its game object time seconds after Update starts the SelfDest coroutine while the
 * object is active.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public partial class SelfDestruct : MonoBehaviour
{
    public float time;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (this.gameObject.active) StartCoroutine_Auto(SelfDest());
    }

    public virtual System.Collections.IEnumerator SelfDest()
    {
        yield return new WaitForSeconds(time);
        Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
