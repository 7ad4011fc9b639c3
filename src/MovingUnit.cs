/*
 * Gives units a Movement component, chosen by each subclass during Awake. While touching the
 * Terrain layer, it feeds that component a surface-alignment vector.
 */
using UnityEngine;

public abstract class MovingUnit : Unit
{
    public Movement Movement { get; protected set; }

    protected override void Awake()
    {
        base.Awake();
        AddMovement();
    }

    protected abstract void AddMovement();

    private void OnCollisionStay(Collision collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Terrain"))
        {
            Vector3 surfaceAlignVector = Vector3.up;
            for (int i = 0; i < collision.contacts.Length; i++)
            {
                surfaceAlignVector += collision.contacts[i].normal;
            }

            // Dividing by contacts + 1 averages the up vector with every contact normal. Normals
            // (1,0,0) and (0,1,0) give (1,2,0)/3, which is not normalized.
            surfaceAlignVector /= collision.contacts.Length + 1;

            Movement.SurfaceAlignVector = surfaceAlignVector;
        }
    }
}
