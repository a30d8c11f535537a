namespace AppPrefs { }
