/*
 * Shakes this pivot's local position in the horizontal plane. Taking damage shakes by 50 times the
 * amount over five points; each UAV weapon shot shakes by its ScreenShake over two. A new shake
 * cancels the running one and starts from wherever the pivot is.
 */
using System.Collections;
using HealthSystem;
using UnityEngine;

public class ShakingPivot : MonoBehaviour
{
    public static ShakingPivot Instance;
    
    [SerializeField] private Health _health;
    [SerializeField] private UAV _uav;
    
    private Coroutine _shakeCoroutine;

    void Awake()
    {
        Instance = this;
        _health.OnTakeDamage += amount => { Shake(amount * 50, 5); };
        _uav.OnWeaponFire += weapon => { OnWeaponFire(weapon); };
    }

    private void OnWeaponFire(IDroneWeapon weapon)
    {
        Shake(weapon.WeaponData.ScreenShake, 2);
    }

    public void Shake(float amount, int count)
    {
        if(Float.Approximately(amount, 0))
            return;
        
        if(_shakeCoroutine != null)
            StopCoroutine(_shakeCoroutine);
        
        _shakeCoroutine = StartCoroutine(ShakeCoroutine(amount, count));
    }

    private IEnumerator ShakeCoroutine(float amount, int count)
    {
        // Offsets are random in x and z within plus or minus amount; y stays 0.
        Vector3[] points = new Vector3[count];

        for (int i = 0; i < count; i++)
        {
            points[i] = new Vector3(Random.Range(-amount, amount), 0, Random.Range(-amount, amount));
        }

        for (int i = 0; i < count; i++)
        {
            // Each point gets at most 0.2 seconds, and the Perlin value varies the lerp speed as
            // the timer falls.
            float timer = 0.2f;
            
            while (Vector3.Distance(transform.localPosition, points[i]) > 0.1f && timer > 0)
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, points[i], 100 * Time.deltaTime * Mathf.PerlinNoise(timer, timer));
                timer -= Time.deltaTime;

                yield return null;
            }
        }

        // After the last point, eases back to the origin until within 0.05.
        while (Vector3.Distance(transform.localPosition, Vector3.zero) > 0.05f)
        {
            transform.localPosition =
                Vector3.Lerp(transform.localPosition, Vector3.zero, 40f * Time.deltaTime);
            yield return null;
        }

        yield return null;
    }
}
