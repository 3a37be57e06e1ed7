/*
 * On enable, also in the editor, reads every row of Sheet1 from an Excel file through ODBC into a
 * DataTable. It then logs the first column's name and value for each row.
 */
using UnityEngine;
using System.Data;
using System.Data.Odbc;

[ExecuteInEditMode]
public class Excelparser : MonoBehaviour
{
    void OnEnable()
    {
        OnParser();
    }

    void OnParser()
    {
        string connectionString = "Driver={Microsoft Excel Driver (*.xls)};DriverId=790;Dbq=yourexcelfile.xls;";
        string commandText = "SELECT * FROM [Sheet1$]";

        OdbcConnection connection = new OdbcConnection(connectionString);    
        OdbcCommand command = new OdbcCommand(commandText, connection);
        DataTable dt = new DataTable("YourData");

        // The reader is fully loaded into the table before the connection is closed.
        connection.Open();
        OdbcDataReader reader = command.ExecuteReader();
        dt.Load(reader);
        reader.Close();
        connection.Close();

        int rows = dt.Rows.Count;

        if (rows > 0)
        {
            for (int i = 0; i < rows; i++)
            {
                Debug.Log(dt.Columns[0].ColumnName + " : " + dt.Rows[i][dt.Columns[0].ColumnName].ToString());
            }

        }
    }
}
