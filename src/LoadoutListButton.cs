/*
 * Button that raises OnListButtonClick with its serialized list type when clicked.
 */
using UnityEngine;

public class LoadoutListButton : ButtonComponent
{
    [SerializeField] private LoadoutListType _loadoutType;

    public event System.Action<LoadoutListType> OnListButtonClick;

    protected override void OnClick()
    {
        OpenLoadout();
    }

    protected override void Awake()
    {
        base.Awake();

        // The empty handler keeps the raise in OpenLoadout from throwing when nothing has
        // subscribed.
        OnListButtonClick += (listType) => {};
    }

    private void OpenLoadout()
    {
        OnListButtonClick(_loadoutType);
    }
}
