/*
 * Keeps one shared instance, created the first time Instance is read and returned on each later
 * read; GetLocalizedString returns string.Empty for any text and language.
 */
using UnityEngine;

public class LocalizationHandler
{
    static LocalizationHandler _Instance;

    public LocalizationHandler()
    {
    }

    public static LocalizationHandler Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new LocalizationHandler();
            }
            return _Instance;
        }
    }

    void Initialize()
    {
        
    }

    public string GetLocalizedString(string actualString, eSupportedLanguages language)
    {
        return string.Empty;
    }
}
