using RTLTMPro;
using UnityEngine;

/// <summary>
/// One row of the pause menu's goal list: the description, the progress of a progressable
/// objective, and a mark once it is done or failed.
/// </summary>
public class ObjectiveItem : MonoBehaviour
{
    [SerializeField] private RTLTextMeshPro _descriptionText;
    [SerializeField] private RTLTextMeshPro _progressText;
    [SerializeField] private GameObject _completeMark;
    [SerializeField] private GameObject _failMark;

    private Objective _objective;

    public void Init(Objective objective)
    {
        _objective = objective;
        _descriptionText.text = objective.Description;

        objective.ObjectivePassedEvent += ShowMark;
        objective.ObjectiveCompleteEvent += ShowMark;
        objective.ObjectiveFailedEvent += ShowMark;
        ShowMark();

        var progressable = objective as IProgressable;
        _progressText.gameObject.SetActive(progressable != null);
        if (progressable != null)
        {
            ShowProgress(progressable.Current, progressable.Max);
            progressable.OnProgressChange += (progress, current) => ShowProgress(current, progressable.Max);
        }
    }

    private void ShowProgress(int current, int max)
    {
        _progressText.text = current + "/" + max;
    }

    /// <summary>
    /// A pass shows the same mark as a completion; a later failure replaces it.
    /// </summary>
    private void ShowMark()
    {
        _completeMark.SetActive((_objective.IsComplete || _objective.HasPassed) && !_objective.IsFailed);
        _failMark.SetActive(_objective.IsFailed);
    }
}
