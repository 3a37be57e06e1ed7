/*
 * Fills the attached UILabel with localized text whenever it is enabled. ChangeText mode looks up
 * TextNum in the shared language table. LoadText mode picks the entry whose language matches the
 * device's system language. Other UI also calls the static GetLocalizationText to read the table.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ui_NguiText_Localization : MonoBehaviour {
    private UILabel Label;
    private int     LanguageNum;

    public List<SystemLanguage> LanguageList    = new List<SystemLanguage>();
    public List<string>         TextList        = new List<string>();
    public int                  TextNum;

    public enum TYPE
    {
        LoadText,
        ChangeText,
    };

    public TYPE Type = TYPE.ChangeText;

    void Awake () {
        Label     = GetComponent<UILabel>();
    }

    void OnEnable () {
        LanguageUpdate();
    }

    public void LanguageUpdate () {
        int _n    = TextNum - 2;
        if ( _n < 0) _n   = 0;

        if ( Label == null) return;

        // Text is re-read on every enable, so a language change shows up the next time the label
        // is activated.
        if( Type == TYPE.ChangeText ) {
            Label.text  = GetLocalizationText( TextNum , LanguageNum );
        } else {
            SystemLanguage _language   = Application.systemLanguage;

            // LanguageList and TextList are parallel lists. The first matching language wins, and
            // with no match the label keeps its text.
            for ( int i = 0; i < LanguageList.Count; i++) {
                if( LanguageList[i] == _language ) {
                    Label.text         = TextList[i];
                    return;
                }
            }
        }
    }

    public static string GetLocalizationText( int _textNum , int _languageNum ) {
        // Text numbers are offset by 2 into the sheet rows: 7 reads row 5, and numbers below 2
        // read row 0.
        int _n    = _textNum - 2;
        if ( _n < 0) _n = 0;

        int _index              = Manager.Instance.Text_Language.sheets[0].list.Count;
        // Rows past the end of the sheet give an empty string.
        if ( _index <= _n ) return string.Empty;

        // The column comes from Manager.Instance.Text_LanguageNum (0 English through 3 Russian);
        // any other value gives an empty string.
        switch ( Manager.Instance.Text_LanguageNum ) {
        case 0 : return Manager.Instance.Text_Language.sheets[0].list[_n].English;
        case 1 : return Manager.Instance.Text_Language.sheets[0].list[_n].ChineseSimplified;
        case 2 : return Manager.Instance.Text_Language.sheets[0].list[_n].Japan;
        case 3 : return Manager.Instance.Text_Language.sheets[0].list[_n].Russian;

        default : return string.Empty;
        }
    }
}
