/*
 * Holds the bomb at the bomb launcher for _moveDelay seconds. It then aims at the current
 * crosshair hit point, turns on its trail and flies on as an air-burst bomb.
 */
using UnityEngine;

public class Emp : AirBurstBomb
{
	[SerializeField]
	private float _moveDelay = 1f;

	private float _moveTimer;

	private bool _canMove;

	[SerializeField]
	private TrailRenderer _trail;

	private void OnEnable()
	{
		_moveTimer = _moveDelay;
		_canMove = false;
		_trail.enabled = false;
    }

	protected override void Update()
	{
		// base.Update runs the fuzes and Move first, so during the delay the height fuze checks
		// the pinned position at the launcher.
		base.Update();
		if (_moveTimer > 0f)
		{
			_moveTimer -= Time.deltaTime;
			if (_moveTimer <= 0f)
			{
				// The target is read once, when the delay ends, and is not updated later.
				SetDestination(CrosshairRay.HitPosition);
				_canMove = true;
				_trail.enabled = true;
			}
		}
	}

    protected override void Move()
    {
        if (!_canMove)
		{
			transform.position = BombLauncher.Instance.transform.position;
			return;
		}
        base.Move();
    }
}
