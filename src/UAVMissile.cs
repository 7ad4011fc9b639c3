/// <summary>
/// Steers toward the crosshair hit point each frame until it explodes. When a live first target
/// exists, base Move replaces that point with the target's position.
/// </summary>
public class UAVMissile : HomingMissile
{
	protected override void Move()
	{
		if (!HasExploded)
		{
            _targetPosition = CrosshairRay.HitPosition;
            base.Move();
        }
	}
}
