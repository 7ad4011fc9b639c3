using UnityEngine;

// The visible blast of an explosive (or of a death); hidden again by whoever owns it, and shown
// anew by each Explode.
public class Explosion : MonoBehaviour
{
    // The round this explosion belongs to; null for explosions set off on their own.
    protected Explosive Explosive { get; private set; }

    public void Init(Explosive explosive)
    {
        Explosive = explosive;
    }

    public virtual void Explode()
    {
        gameObject.SetActive(true);
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
        {
            particle.Play();
        }
    }

    // The blast is built at radius one, so its scale is the radius.
    public void SetScale(float radius)
    {
        transform.localScale = Vector3.one * radius;
    }
}
