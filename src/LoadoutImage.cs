/*
 * Base for loadout images. The first Init that gets false from its base caches this object's Image
 * and sets preserveAspect. ChangeImage shows the large or normal sprite of a loadout.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class LoadoutImage : LoadoutGraphic
{
	private Image _image;
	[SerializeField]
	private bool _large;
	public override bool Init()
	{
		if (base.Init())
		{
			return true;
		}

		_image = GetComponent<Image>();
		_image.preserveAspect = true;

		return false;
	}

	protected void ChangeImage(LoadoutData type)
	{
		// Init is virtual, so this runs the subclass's Init, which sets up _image before the
		// sprite is assigned.
		Init();
		_image.sprite = _large ? type.LargeSprite : type.Sprite;
	}

}
