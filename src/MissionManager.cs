/*
 * Loads per-mission settings for one level from an XML TextAsset into parallel lists, where index
 * i in each list describes mission i. It also keeps per-level progress and the unlocked level in
 * PlayerPrefs. Start reads the saved progress and registers this instance in CRegister.
 * OnLevelSelected clears the lists and fills them again for the chosen level.
 * OnMissionAccomplished raises the saved progress and moves on to the next level after mission 20.
 */
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections.Generic;
using UnityEngine;

public class MissionManager : MonoBehaviour
{
    public TextAsset _LevelOne;

    public TextAsset _LevelTwo;

    public TextAsset _LevelThree;

    public List<float> RunningSpeed;

    public List<float> GenerationRate;

	public List<int> ThiefCount;

	public List<int> SlidingCount;

	public List<int> RunningCount;

	public List<int> BulletCount;

	public List<int> HeadShotCount;

	public List<int> LegShotCount;

	public List<string> MissionDetail;

	public List<string> MissionName;

	public int _MissionNumber = 0;

	public int LevoneFinishedMission = 0;

	public int LevtwoFinishedMission = 0;

	public int LevThreeFinishedMission = 0;

	public int UnlockedLev = 0;

	/// <summary>
	/// Holds the asset that was parsed last. A level number outside 1 to 3 leaves it unchanged.
	/// </summary>
	public TextAsset _xmlFile = null;

    /// <summary>
    /// Picks the XPath root that ParseXmlFile uses, so it has to be set before parsing.
    /// </summary>
    public int CurrentLevel;

    // Use this for initialization
    void Start ()
    {
        SetMissionsStatus();
        
		CRegister._MissionManger = this;
	}

	/// <summary>
	/// Expects each Mission element to have three child elements in order: counts and speeds first,
	/// then shot quotas and bullets, then objective text and name. A missing attribute throws, and
	/// the float parsing uses the invariant culture, as the level files write a dot.
	/// </summary>
	void ParseXmlFile (string data)
	{
        string tsValue = " ";

        float tfValue = 0;

		int tiValue = 0;

		XmlDocument doc = new XmlDocument ();

		// With no resolver, loading does not fetch external resources such as DTDs that the text
		// refers to.
		doc.XmlResolver = null;
		 
		doc.Load (new System.IO.StringReader (data));

        string tsXMLFile = string.Empty;

        if (CurrentLevel == 1)
        {
            tsXMLFile = "//LevelOne/Mission";
        }
        else if (CurrentLevel == 2)
        {
            tsXMLFile = "//LevelTwo/Mission";
        }
        else if (CurrentLevel == 3)
        {
            tsXMLFile = "//LevelThree/Mission";
        }

        // Only Mission elements under the root named for CurrentLevel are read. A file whose root
        // doesn't match yields no nodes and leaves the lists empty.
        XmlNodeList tNodes = doc.SelectNodes (tsXMLFile);

		foreach (XmlNode tNode in tNodes)
        {
            
            // The child elements are read by position, not by name, so any comment or extra node
            // before them shifts every read.
            XmlNode tNode1 = tNode.FirstChild;

            tsValue = tNode1.Attributes["Count"].Value;

			tiValue = int.Parse (tsValue);

			// Each Mission adds exactly one entry to every list, which keeps the lists aligned by
			// mission index.
			ThiefCount.Add (tiValue);

            tsValue = tNode1.Attributes ["Sliding"].Value;

			tiValue = int.Parse (tsValue);

			SlidingCount.Add (tiValue);

            tsValue = tNode1.Attributes ["Running"].Value;

			tiValue = int.Parse (tsValue);

			RunningCount.Add (tiValue);

			tsValue = tNode1.Attributes ["Speed"].Value;

			tfValue = float.Parse (tsValue, System.Globalization.CultureInfo.InvariantCulture);

			RunningSpeed.Add (tfValue);

            tsValue = tNode1.Attributes["Rate"].Value;

			tfValue = float.Parse (tsValue, System.Globalization.CultureInfo.InvariantCulture);

			GenerationRate.Add (tfValue);

			XmlNode tNode2 = tNode1.NextSibling;

            tsValue = tNode2.Attributes["HeadShot"].Value;

			tiValue = int.Parse (tsValue);

			HeadShotCount.Add (tiValue);

            tsValue = tNode2.Attributes["Bullet"].Value;

			tiValue = int.Parse (tsValue);

			BulletCount.Add (tiValue);

            tsValue = tNode2.Attributes["LegShot"].Value;

			tiValue = int.Parse (tsValue);

			LegShotCount.Add (tiValue);

			XmlNode tNode3 = tNode2.NextSibling;

            tsValue = tNode3.Attributes["Objective"].Value;

			MissionDetail.Add (tsValue);

            tsValue = tNode3.Attributes["MissionName"].Value;

            MissionName.Add (tsValue);
		}
	}

    public void OnLevelSelected (int LevelNumber)
	{
		// The lists are cleared first. Without this, the new level's missions would be appended
		// after the old ones and the indexes would point at the wrong missions.
		ResetAllList ();

        CurrentLevel = LevelNumber;

        switch (LevelNumber) 
        {
            case 1:
				_xmlFile = _LevelOne;
				break;

			case 2:
				_xmlFile = _LevelTwo;
				break;

            case 3:
				_xmlFile = _LevelThree;
				break;
        }

		// Parsing runs after CurrentLevel is set, because ParseXmlFile picks its XPath from that
		// field.
		ParseXmlFile (_xmlFile.text);
	}

	void ResetAllList ()
	{
		RunningCount.Clear ();
		ThiefCount.Clear ();
		SlidingCount.Clear ();
		RunningSpeed.Clear ();
		GenerationRate.Clear ();
		HeadShotCount.Clear ();
		LegShotCount.Clear ();
		MissionDetail.Clear ();
		MissionName.Clear ();
		BulletCount.Clear ();
	}

    /// <summary>
    /// For each key, a stored value is copied into its field. A missing key is written as 0 and the
    /// field keeps its default of 0.
    /// </summary>
    void SetMissionsStatus ()
    {
		// First of all which levels unlocked

        if (PlayerPrefs.HasKey("UnlockedLevel"))
        {
            UnlockedLev = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            PlayerPrefs.SetInt("UnlockedLevel",0);
        }

		// let's check mission accomplished in Level 1 

        if (PlayerPrefs.HasKey("LevelOneFinishedMission"))
        {
            LevoneFinishedMission = PlayerPrefs.GetInt("LevelOneFinishedMission");
        }
        else
        {
            PlayerPrefs.SetInt("LevelOneFinishedMission",0);
        }

		// let's check mission accomplished in Level 2

        if (PlayerPrefs.HasKey("LevelTwoFinishedMission"))
        {
            LevtwoFinishedMission = PlayerPrefs.GetInt("LevelTwoFinishedMission");
        }
        else
        {
            PlayerPrefs.SetInt("LevelTwoFinishedMission",0);
        }

		// let's check mission accomplished in Level 3

        if (PlayerPrefs.HasKey("LevelThreeFinishedMission"))
        {
            LevThreeFinishedMission = PlayerPrefs.GetInt("LevelThreeFinishedMission");
        }
        else
        {
            PlayerPrefs.SetInt("LevelThreeFinishedMission",0);
        }
    }

    public void OnMissionAccomplished ()
    {
        switch (CRegister._GameManager.LevelNumber)
        {
            case 1:
                // After mission 20, with at least 19 missions already recorded, the mission number
                // goes back to 0 and level two's data is loaded. The mission number refers to this
                // instance once Start has registered it.
                if (LevoneFinishedMission >= 19 && CRegister._MissionManger._MissionNumber == 20)
                {
                    //firsley reset everything

                    CRegister._MissionManger._MissionNumber = 0;

                    ResetAllList ();
                    OnLevelSelected (2);

                    CRegister._GameManager.LevelNumber += 1;

                    // Raises the unlocked level to at least 1 and saves it only if that isn't
                    // lower than the stored value.
                    UnlockedLev = Mathf.Max (UnlockedLev, 1);

                    if (UnlockedLev >= PlayerPrefs.GetInt("UnlockedLevel"))
                    {
                        PlayerPrefs.SetInt("UnlockedLevel",UnlockedLev);
                    }
                }

                // The recorded count goes up by one only when the current mission number is above
                // it. For example, with 3 recorded and mission 4 played, it becomes 4 and is
                // saved. Replaying mission 2 changes nothing. After the level switch above the
                // number is 0, so nothing is added.
                if (_MissionNumber > LevoneFinishedMission)
                {
                    LevoneFinishedMission += 1;

                    PlayerPrefs.SetInt("LevelOneFinishedMission",LevoneFinishedMission);
                }

            break;

            case 2:

                if (LevtwoFinishedMission >= 19 && CRegister._MissionManger._MissionNumber == 20)
                {
                    //firsley reset everything

                    CRegister._MissionManger._MissionNumber = 0;

                    ResetAllList ();

                    OnLevelSelected (3);

                    CRegister._GameManager.LevelNumber += 1;

                    UnlockedLev = Mathf.Max (UnlockedLev, 2);

                    if (UnlockedLev >= PlayerPrefs.GetInt("UnlockedLevel"))
                    {
                        PlayerPrefs.SetInt("UnlockedLevel",UnlockedLev);
                    }
                }

                if (_MissionNumber > LevtwoFinishedMission)
                {
                    LevtwoFinishedMission += 1;

                    PlayerPrefs.SetInt("LevelTwoFinishedMission",LevtwoFinishedMission);
                }

            break;

            case 3:

                if (LevThreeFinishedMission >= 19 && CRegister._MissionManger._MissionNumber == 20)
                {
                    //firsley reset everything

                    CRegister._MissionManger._MissionNumber = 0;

                    ResetAllList ();

                    // The last level reloads itself and does not change the level number or the
                    // unlocked level.
                    OnLevelSelected (3);
                }

                if (_MissionNumber > LevThreeFinishedMission)
                {
                    LevThreeFinishedMission += 1;

                    PlayerPrefs.SetInt("LevelThreeFinishedMission",LevThreeFinishedMission);
                }

            break;
        }

    }
}
