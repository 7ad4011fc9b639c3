/*
 * Plays an EMP particle effect while the sibling UnitAI is stunned. Start spawns the effect prefab
 * as a child, moves it to the unit body, caches all its particle systems, and hooks stun start and
 * end so they play and stop.
 */
using UnityEngine;
public class EmpView : MonoBehaviour
{
    private ParticleSystem[] _particles;

    private void Start()
    {
        var particleGO = Instantiate(Resources.Load<GameObject>("Prefabs/EmpEffect"), transform);
        particleGO.transform.position = GetComponent<Unit>().Body.transform.position;
        _particles = particleGO.GetComponentsInChildren<ParticleSystem>(true);

        // Without a UnitAI the effect is still spawned, but nothing here ever plays it.
        if (GetComponent<UnitAI>() != null)
        {
            GetComponent<UnitAI>().OnStun += () => OnStun();
            GetComponent<UnitAI>().OnStunEnd += () => OnStunEnd();
        }
    }

    public void OnStun()
    {
        foreach (var particle in _particles)
        {
            particle.Play();
        }
    }

    public void OnStunEnd()
    {
        foreach (var particle in _particles)
        {
            particle.Stop();
        }
    }
}
