/*
 * While active, fires its Explosion every _gap seconds at a random point near this object, then
 * hides the explosion three seconds later. The whole object disables itself when the assigned unit
 * dies, which ends the cycle.
 */
using System.Collections;
using UnityEngine;

public class RandomExploder : MonoBehaviour
{
    [SerializeField] private Unit _unit;
    [SerializeField] private Explosion _explosion;
    public float Radius;
    [SerializeField] private float _gap;
    private float _timer;

    protected WaitForSeconds _waitForExplosion;

    void Awake()
    {
        // Cached once so every coroutine reuses the same wait object.
        _waitForExplosion = new WaitForSeconds(3.0f);
        _unit.OnDeath += (delay, weapon) => { gameObject.SetActive(false); };
        _timer = _gap;
    }

    // Update is called once per frame
    void Update()
    {
        _timer -= Time.deltaTime;
        if (_timer < 0)
        {
            _timer = _gap;
            ChangeRandomPosition();
            _explosion.Explode();
            StartCoroutine(ExplosionCoroutine());
        }


    }

    void ChangeRandomPosition()
    {
        // The offset is square, not circular: with Radius 5, x and z each range from -5 to 5, and
        // the height stays unchanged.
        Vector3 offset = new Vector3(Random.Range(-Radius, Radius), 0, Random.Range(-Radius, Radius));
        _explosion.transform.position = transform.position + offset;
    }

    protected virtual IEnumerator ExplosionCoroutine()
    {
        yield return _waitForExplosion;
        _explosion.gameObject.SetActive(false);
    }
}
