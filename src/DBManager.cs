/*
 * Keeps level results in a SQLite Records table with level_num, level_type, result and rating
 * columns. The constructor makes sure a copy of the database exists in persistent storage, then
 * opens one connection and one reusable command. Each public method reopens that connection, runs
 * SQL built from integer arguments and closes it again. returnData loads saved results at startup,
 * while insertRecord and updateRecord store a new or better result.
 */
using System;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Data;
using UnityEngine;
using Mono.Data.SqliteClient;

public class DBManager {
	
	private const string SQL_DB_NAME = "MazeWorld3d.db";
	private const string SQL_TABLE_NAME = "Records";
	
	private const string TABLE_KEY = "level_id";
	private const string LEVEL_TYPE = "level_type";
	
	public bool DebugMode = false;
	private string mSQLString;
	
	private IDbConnection dbconn;
	private IDbCommand mCommand;
	private IDataReader mReader;
	public bool mCreateNewTable = false;
	
	// Constructor, always called upon instantiation
	public DBManager() {
		
		createConnection();
	}
	
	void createConnection() {
		string filepath = Application.persistentDataPath + "/" + SQL_DB_NAME;
		
		// On first run the database bundled in the app archive's assets is read through a jar: URL
		// and written to persistentDataPath; later runs reuse that copy.
		if (!File.Exists(filepath))
		{
			if (DebugMode) Debug.Log("База не найдена!");
			
			
			 
			WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + SQL_DB_NAME);   
	        // Polls every 30 ms, so the constructor blocks until the whole file has been read.
	        while (!loadDB.isDone) {
	            Thread.Sleep(30);
	        }  
	        File.WriteAllBytes(filepath, loadDB.bytes);
			
		} else {
			if (DebugMode) Debug.Log("База найдена");
		}		
			
		String conn = "URI=file:" + filepath;
		
	    if (DebugMode) Debug.Log("Stablishing connection to: " + conn);
	   
		dbconn = new SqliteConnection(conn);
		dbconn.Open(); //Open connection to the database.
		mCommand = dbconn.CreateCommand();
	}
	
	// Print all records
	public void printAllData()
	{  
		StringBuilder strB = new StringBuilder();
		
		dbconn.Open();
		//Select All
		mCommand.CommandText = "SELECT * FROM Records";
		mReader = mCommand.ExecuteReader();
		while (mReader.Read())
		{
			// The builder is cleared per row, so each debug line holds one row's first three
			// columns.
			strB.Length = 0;
			strB.Append(mReader.GetString(0)).Append(" ");
			strB.Append(mReader.GetString(1)).Append(" ");
			strB.Append( mReader.GetString(2)).Append(" ");
			strB.AppendLine();
			if (DebugMode) Debug.Log(strB.ToString());
		}
		
		
		mReader.Close();
			
		dbconn.Close();
	}

	public List<int[]>[] returnData()
	{      
		dbconn.Open();
		// One list per level type, index 0 for type 1 through index 3 for type 4. Each entry is
		// {level_num, result, rating} in level_id order, and a type with no rows gives an empty
		// list.
		List<int[]>[] returnList = new List<int[]>[4];
		for (int i=0;i<returnList.Length;i++)
		{
			returnList[i] = new List<int[]>();
		}
		
		for (int i=0;i<returnList.Length;i++)
		{
			mCommand.CommandText = "SELECT * FROM Records WHERE level_type=" + (i+1) +" ORDER BY level_id";
			mReader = mCommand.ExecuteReader();
			while (mReader.Read())
			{
				int[] arr = {mReader.GetInt32(1), mReader.GetInt32(3), mReader.GetInt32(4)}; //LEVEL_NUM, RESULT, RATING
				returnList[i].Add(arr);
			}
			mReader.Close();
		}
			
		dbconn.Close();
		return returnList;
	}
	
	private bool checkLevel(int level_num, int level_type)
	{
		dbconn.Open();
		mCommand.CommandText = "SELECT count(*) FROM Records WHERE level_num =" + level_num + 
														" AND level_type =" + level_type;
		mReader = mCommand.ExecuteReader();
		mReader.Read();
		int count = mReader.GetInt32(0);
		mReader.Close();
			
		dbconn.Close();
		// True means no row exists yet for this level and type.
		return (count == 0);
	}
	
	//Insert
	public void insertRecord(int level_num, int level_type, int result, int rating)
	{
		// Only the first result per level and type is inserted; later results go through
		// updateRecord.
		if (!checkLevel(level_num, level_type)) return;
		
		mSQLString = "INSERT INTO Records (level_num, level_type, result, rating) VALUES ("
			+ level_num + ","
			+ level_type + ","
			+ result + ","
			+ rating + ");";
	    if (DebugMode) Debug.Log(mSQLString);
		ExecuteNonQuery(mSQLString);
	}
	
	//Update
	public void updateRecord(int level_num, int level_type, int result, int rating)
	{
	
		mSQLString = "UPDATE Records SET result = " + result + 
						", rating = " + rating + 
						 " WHERE level_num =" + level_num + 
														" AND level_type =" + level_type;
	    if (DebugMode) Debug.Log(mSQLString);
		// Execute query
		ExecuteNonQuery(mSQLString);
	}
	
	//General SQL commands that has no return value.
	public void ExecuteNonQuery(string commandText)
	{
		dbconn.Open();
		mCommand.CommandText = commandText;
		mCommand.ExecuteNonQuery();
		dbconn.Close();
		
	}

	
 	//Close the connection when the object is finalized. 
	~DBManager() {
		// Releases the reader, command and connection if they are still open.
		SQLiteClose();
	}
	
	private void SQLiteClose(){
		
		if(mReader != null && !mReader.IsClosed)
		{ 
			mReader.Close(); 
		} 
		mReader = null;
		 
		if(mCommand != null) 
		{
			mCommand.Dispose();
		}
		mCommand = null;
		 
		if(dbconn !=null && dbconn.State != ConnectionState.Closed) 
		{
			dbconn.Close(); 
		}
		dbconn = null;
	}
}
