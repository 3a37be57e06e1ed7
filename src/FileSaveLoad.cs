/*
 * Stores game data as .dat files in a Save folder under the persistent data path. Save_Binary
 * writes a 17-byte header, a marker, and either the string or a null marker, and Load_Binary reads
 * back only that layout. The typed Save_ and Load_ pairs pass their strings through csKey.encrypt
 * and csKey.decrypt around these calls. Records with several parts are kept as one string split by
 * '@' or '/', so updating one part means loading the whole file, replacing that part and writing
 * everything back.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;
public class FileSaveLoad : MonoBehaviour
{
    public static string SavePath
    {
        get
        {
            // Ends with a slash, so callers append only the file name.
            return Application.persistentDataPath + "/Save/";
        }
    }

    void Awake()
    {
        CreateSaveDir();
    }

    /// <summary>
    /// Returns names only with the extension, e.g. "BaseInfo.dat", not full paths.
    /// </summary>
    public static void GetDirFileList(out string[] _list)
    {
        _list = Directory.GetFiles(SavePath, "*.dat");

        for (int i = 0; i < _list.Length; i++)
        {
            FileInfo info = new FileInfo(_list[i]);
            _list[i] = info.Name;
        }
    }

    public static bool GetFileExists(string _name)
    {
        if (File.Exists(SavePath + _name + ".dat"))
        {

            return true;
        }

        return false;
    }

    /// <summary>
    /// Deletes every file directly in the save folder, not just .dat files; subfolders are left.
    /// </summary>
    public static void DelAllFile()
    {
        DirectoryInfo dir = new DirectoryInfo(SavePath);

        foreach (FileInfo file in dir.GetFiles())
        {
            file.Delete();
        }
    }

    /// <summary>
    /// Called from Awake; logs the path and creates the folder only when it is missing.
    /// </summary>
    public static void CreateSaveDir()
    {
        DirectoryInfo Dir = new DirectoryInfo(SavePath);
        Debug.Log(SavePath);
        if (!Dir.Exists)
        {
            Dir.Create();
        }
    }

    /// <summary>
    /// Returns null when the file is missing; otherwise reads the layout written by Save_Binary.
    /// </summary>
    public static string Load_Binary(string _path, string _name)
    {
        if (!File.Exists(_path + _name + ".dat"))
        {
            return null;
        }

        FileStream file = File.Open(_path + _name + ".dat", FileMode.Open);
        BinaryReader reader = new BinaryReader(file, Encoding.UTF8);
        string data = null;

        // Skips the header Save_Binary writes: one byte plus four Int32s, 1 + 16 = 17 bytes.
        reader.ReadBytes(17);
        // Marker 6 means a string follows; any other marker leaves the result null.
        if (reader.ReadByte() == 6)
        {
            // Skips the Int32 written before the string; ReadString then reads BinaryWriter's
            // length-prefixed UTF-8 string.
            reader.ReadInt32();
            data = reader.ReadString();
        }

        file.Close();

        return data;
    }

    public static string Load_Binary(string _name)
    {
        return Load_Binary(SavePath, _name);
    }

    public static void Save_Binary(string _path, string _name, string _data)
    {
        // File.Create overwrites any existing file of the same name.
        FileStream file = File.Create(_path + _name + ".dat");
        BinaryWriter writer = new BinaryWriter(file, Encoding.UTF8);

        writer.Write((byte)0);
        writer.Write(1);
        writer.Write(-1);
        writer.Write(1);
        writer.Write(0);
        if (_data == null)
        {
            // Null data is stored as marker 10 with no payload, so it loads back as null.
            writer.Write((byte)10);
        }
        else
        {
            writer.Write((byte)6);
            writer.Write(1);
            writer.Write(_data);
        }
        // A closing byte 11 ends every file; Load_Binary does not read it.
        writer.Write((byte)11);
        writer.Flush();
        file.Close();
    }

    public static void Save_Binary(string _name, string _data)
    {
        Save_Binary(SavePath, _name, _data);
    }

    #region=================== 스테이지 별 별갯수   ChrStar_X
    // _block = 몇 번째 스테이지 블록
    public static bool GetFileExists_StageStar(int _num, int _lv)
    {
        return GetFileExists("ChrStar_" + _lv);
    }

    public static string Load_StageStar(int _num, int _lv, int _block)
    {
        // The decrypted text holds one segment per stage block, split by '@'; the file name
        // depends on _lv only.
        string[] loadData = csKey.decrypt(Load_Binary("ChrStar_" + _lv)).Split('@');
        return loadData[_block];
    }

    public static void Save_StageStar(int _chrNuum, int _lv, int _block, string _saveData)
    {
        // A _block of -1 replaces the whole file with _saveData, which must already be the full
        // '@'-joined text.
        if (_block == -1)
        {
            Save_Binary("ChrStar_" + _lv, csKey.encrypt(_saveData));
        }
        else
        {
            string saveString = string.Empty;

            // Rebuilds all Info.StageBlockCount blocks, reading each unchanged one from the file,
            // so the file must already hold that many segments. With 3 blocks, "a@b@c" with block
            // 1 set to "x" becomes "a@x@c".
            for (int i = 0; i < Info.StageBlockCount; i++)
            {
                if (i == _block)
                {
                    saveString += _saveData;
                }
                else
                {
                    // Each call reloads and decrypts the whole file.
                    saveString += Load_StageStar(0, _lv, i);
                }

                if (i < Info.StageBlockCount - 1)
                {
                    saveString += "@";
                }
            }
            Save_Binary("ChrStar_" + _lv, csKey.encrypt(saveString));
        }
    }
    #endregion

    #region=================== 장비아이템 착용정보 세이브   ChrEquipInfo_X

    public static bool GetFileExists_ItemInfo(int _num)
    {
        return GetFileExists("ChrEquipInfo_" + _num);
    }

    public static string Load_EquipInfo(int _num)
    {
        return csKey.decrypt(Load_Binary("ChrEquipInfo_" + _num));
    }

    public static void Save_EquipInfo(int _num, string _saveData)
    {
        Save_Binary("ChrEquipInfo_" + _num, csKey.encrypt(_saveData));
    }

    #endregion

    #region=================== 인벤토리 SLOT - 보유중인 아이템 세이브        ChrItemInfo_X
    public static bool GetFileExists_Inventory(int _chrNum, int _type)
    {
        return GetFileExists("ChrItemInfo_" + _type);
    }

    public static string Load_Inventory(int _chrNum, int _type, int _num)
    {
        // Same layout as the stage stars: one '@'-split file per _type, indexed by _num.
        string[] loadData = csKey.decrypt(Load_Binary("ChrItemInfo_" + _type)).Split('@');

        return loadData[_num];
    }

    public static void Save_Inventory(int _chrNum, int _type, int _num, string _saveData)
    {
        // -1 writes the whole string; otherwise the other Info.GetInvenItemCount(_type) slots are
        // read back and rejoined around the new one.
        if (_num == -1)
        {
            Save_Binary("ChrItemInfo_" + _type, csKey.encrypt(_saveData));
        }
        else
        {
            string saveString = string.Empty;

            for (int i = 0; i < Info.GetInvenItemCount(_type); i++)
            {
                if (i == _num)
                {
                    saveString += _saveData;
                }
                else
                {
                    saveString += Load_Inventory(0, _type, i);
                }

                if (i < Info.GetInvenItemCount(_type) - 1)
                {
                    saveString += "@";
                }
            }

            Save_Binary("ChrItemInfo_" + _type, csKey.encrypt(saveString));
        }
    }
    #endregion

    #region=================== 캐릭터기본정보  레벨,칼,골드   BaseInfo
    public static bool GetFileExists_ChrBaseInfo()
    {
        return GetFileExists("BaseInfo");
    }

    public static string Load_ChrBaseInfo()
    {
        return csKey.decrypt(Load_Binary("BaseInfo"));
    }

    public static void Save_ChrBaseInfo(string _saveData)
    {
        Save_Binary("BaseInfo", csKey.encrypt(_saveData));
    }
    #endregion

    #region=================== 업적정보
    public static bool GetFileExists_Achievements()
    {
        return GetFileExists("Achievements");
    }

    public static string Load_Achievements()
    {
        return csKey.decrypt(Load_Binary("Achievements"));
    }

    public static void Save_Achievements(string _saveData)
    {
        Save_Binary("Achievements", csKey.encrypt(_saveData));
    }
    #endregion

    #region=================== 튜토리얼
    public static bool GetFileExists_TutoInfo(int _num)
    {
        return GetFileExists("TutoInfo" + _num);
    }

    public static string Load_TutoInfo(int _num)
    {
        return csKey.decrypt(Load_Binary("TutoInfo" + _num));
    }

    public static void Save_TutoInfo(int _num, string _saveData)
    {
        Save_Binary("TutoInfo" + _num, csKey.encrypt(_saveData));
    }

    /// <summary>
    /// Tutorial flags are split over two files of '/'-separated integers, where any nonzero value
    /// counts as true. An enum value of 12 reads file TutoInfo1 at index 2, and a value of 3 reads
    /// TutoInfo0 at index 3.
    /// </summary>
    public static bool GetTuto(EnumList.TUTOLIST _type)
    {
        int num = (int)_type;
        int fileCount = num < 10 ? 0 : 1;

        string[] data = Load_TutoInfo(fileCount).Split('/');
        return int.Parse(data[num - (fileCount * 10)]) == 0 ? false : true;
    }

    /// <summary>
    /// Loads the same file and index as GetTuto, writes "1" or "0" there, rejoins the values with
    /// '/' and saves the whole file.
    /// </summary>
    public static void SetTuto(EnumList.TUTOLIST _type, bool _state)
    {
        int num = (int)_type;
        int fileCount = num < 10 ? 0 : 1;

        string[] data = Load_TutoInfo(fileCount).Split('/');
        string value = string.Empty;

        if (_state)
            data[num - (fileCount * 10)] = "1";
        else
            data[num - (fileCount * 10)] = "0";

        for (int i = 0; i < data.Length; i ++)
        {
            value += data[i];
            if (i < data.Length - 1)
                value += "/";
        }

        Save_TutoInfo(fileCount, value);
    }

    #endregion

    public static string SaveAstarPath = Application.dataPath;


    #region=================== 공용   

    /// <summary>
    /// Joins values with '/' and no trailing separator; an empty array gives an empty string.
    /// </summary>
    public static string GetSaveString(string[] _data)
    {
        StringBuilder builder = new StringBuilder();

        for (int i = 0; i < _data.Length; i++)
        {
            builder.Append(_data[i]);

            if (i < _data.Length - 1)
            {
                builder.Append("/");
            }
        }

        return builder.ToString();
    }

    public static string GetSaveString(int[] _data)
    {
        StringBuilder builder = new StringBuilder();

        for (int i = 0; i < _data.Length; i++)
        {
            builder.Append(_data[i]);

            if (i < _data.Length - 1)
            {
                builder.Append("/");
            }
        }

        return builder.ToString();
    }

    #endregion

}
