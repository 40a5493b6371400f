/*
 * Fills an experience bar with the share of finished missions, out of 19, for the level in _Level,
 * and empties the bar when the reset event fires. The handler is added in Start and removed in
 * OnDestroy, so the event stops calling it once the bar is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpBar : MonoBehaviour
{
    public Image _ExpFill;

    public int _Level;
    
    public int _TotalMission;

    private float mfFinishedMissions;
    // Use this for initialization
    void Start()
    {
        FillBar();
        
        CRegister._EventManager.ResetEvent += onReset;
    }

    void FillBar()
    {
        if (_Level == 1)
        {
            _TotalMission = 19;
            mfFinishedMissions = CRegister._MissionManger.LevoneFinishedMission;
            // mfFinishedMissions is a float, so the division is not truncated: 5 finished of 19
            // gives about 0.26 rather than 0.
            _ExpFill.fillAmount = mfFinishedMissions / _TotalMission;
        }
        else if (_Level == 2)
        {
            _TotalMission = 19;
            mfFinishedMissions = CRegister._MissionManger.LevtwoFinishedMission;
            _ExpFill.fillAmount = mfFinishedMissions / _TotalMission;
        }
        else
        {
            _TotalMission = 19;
            mfFinishedMissions = CRegister._MissionManger.LevThreeFinishedMission;
            _ExpFill.fillAmount = mfFinishedMissions / _TotalMission;
        }
    }


    void onReset()
    {
        _ExpFill.fillAmount = 0;
    }
    void OnDestroy()
    {
        CRegister._EventManager.ResetEvent -= onReset;
    }
}
