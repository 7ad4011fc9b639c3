/*
 * Builds the objective list UI once, in Awake, by instantiating prefabs as children of this object
 * from the four objective arrays of ObjectiveManager.Instance, which must already exist. Children
 * are created in a fixed order: main heading, main items, unfailable items, optional heading,
 * optional items, optional unfailable items.
 */
using UnityEngine;

public class ObjectiveMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject _itemPrefab;

    [SerializeField]
    private GameObject _titlePrefab;

    [SerializeField]
    private MultiLanguageText _mainObjective;

    [SerializeField]
    private MultiLanguageText _optionalObjective;


    // Eingabe der sichtbaren Ziele
    void Awake()
    {
        //Hauptzeiel einfügen

        if (ObjectiveManager.Instance.MainObjectives.Length != 0)
        {
            // The heading depends only on MainObjectives, so unfailable items show without a
            // heading when there are no main objectives.
            var titleObject = Instantiate(_titlePrefab, transform);
            titleObject.GetComponentInChildren<LocalizedText>().SetMultiLanguageText(_mainObjective);
        }

        foreach (var objective in ObjectiveManager.Instance.MainObjectives)
        {
            var item = Instantiate(_itemPrefab, transform);
            item.GetComponent<ObjectiveItem>().Init(objective);
        }

        // Creation order sets sibling order, which places unfailable items under the main heading.
        foreach (var objective in ObjectiveManager.Instance.UnfailableObjectives)
        {
            var item = Instantiate(_itemPrefab, transform);
            item.GetComponent<ObjectiveItem>().Init(objective);
        }

        if (ObjectiveManager.Instance.OptionalObjectives.Length != 0)
        {
            var titleObject = Instantiate(_titlePrefab, transform);
            titleObject.GetComponentInChildren<LocalizedText>().SetMultiLanguageText(_optionalObjective);
        }

        foreach (var objective in ObjectiveManager.Instance.OptionalObjectives)
        {
            var item = Instantiate(_itemPrefab, transform);
            item.GetComponent<ObjectiveItem>().Init(objective);
        }

        // These likewise appear untitled when OptionalObjectives is empty.
        foreach (var objective in ObjectiveManager.Instance.OptionalUnfailableObjectives)
        {
            var item = Instantiate(_itemPrefab, transform);
            item.GetComponent<ObjectiveItem>().Init(objective);
        }

    }
}
