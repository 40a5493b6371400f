/*
 * Tracks head shots, leg shots and kills for the current mission against targets taken from the
 * registered mission manager, and ends the game once the kill target is reached. OnNewMission must
 * run first, as it loads the targets and zeroes the counters. Each hit event then raises its
 * counters and rechecks the status. The object survives scene loads and registers itself in
 * CRegister on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionHandler : MonoBehaviour
{
    public bool _IsMissionAccomplished = false;

    public int _HeadShotHit = 0;

    public int _LegShotHit = 0;

    public int _KillCount = 0;

    int miHeadShotTarget;

    int miLegShotTarget;

    int miKillTarget;

    int miMissionNumber;

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        CRegister._MissionHandler = this;
    }

    public void OnNewMission()
    {
        _IsMissionAccomplished = false;

        miMissionNumber = CRegister._MissionManger._MissionNumber;
        // Targets come from the manager's parallel lists at the current mission number, so that
        // index must be within their length.
        miHeadShotTarget = CRegister._MissionManger.HeadShotCount[miMissionNumber];
        miLegShotTarget = CRegister._MissionManger.LegShotCount[miMissionNumber];
        miKillTarget = CRegister._MissionManger.ThiefCount[miMissionNumber];

        _HeadShotHit = 0;
        _LegShotHit = 0;
        _KillCount = 0;
    }

    public void OnHeadShot()
    {
        _KillCount++;
        _HeadShotHit++;

        CheckMissionStatus();
    }

    public void OnLegShot()
    {
        _KillCount++;
        _LegShotHit++;

        CheckMissionStatus();
    }

    public void OnKilled()
    {
        _KillCount++;
        CheckMissionStatus();
    }

    void CheckMissionStatus()
    {
        int tiCounter = 0;

        if (_KillCount >= miKillTarget)
        {
            if (_LegShotHit >= miLegShotTarget)
            {
                tiCounter++;
            }

            if (_HeadShotHit >= miHeadShotTarget)
            {
                tiCounter++;
            }

            // Two means both quotas are met. For example, 2 head and 0 leg hits against targets of
            // 2 and 1 give 1, so GameOver runs without marking success.
            if (tiCounter >= 2)
            {
                _IsMissionAccomplished = true;
                CRegister._EventManager.GameOver();
            }
            else
            {
                CRegister._EventManager.GameOver();
            }
        }
    }

    public void OnFinishButton()
    {
        // Setting every counter to its target makes both quota checks pass, so the mission is
        // marked accomplished.
        _KillCount = miKillTarget;
        _HeadShotHit = miHeadShotTarget;
        _LegShotHit = miLegShotTarget;
        CheckMissionStatus();
    }
}
