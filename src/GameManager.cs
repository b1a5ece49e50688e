using UnityEngine;

/// <summary>
/// The game's data and saved state. Everything that changes is kept in PlayerPrefs.
/// </summary>
public class GameManager {
	// Paint colours, one per garage swatch.
	public Color[] CarColor = {
		new Color(1,1,1),new Color(0.8f,0.1f,0.1f),new Color(0.1f,0.3f,0.8f),
		new Color(0.1f,0.6f,0.2f),new Color(1,0.8f,0.1f),new Color(0.1f,0.1f,0.1f)
	};
	// One row per car prefab: name, top speed, acceleration, side acceleration.
	public string[][] CarCharacter = {
		new string[]{"Jeep","120","1","16"},
		new string[]{"Sedan","130","1.1","17"},
		new string[]{"Pickup","140","1.2","18"},
		new string[]{"Sport","150","1.3","20"}
	};
	// Price of each car until it is bought; the first car is owned from the start.
	int[] CarPrice = {0,1000,2000,4000};

	public int Coin{
		get{return PlayerPrefs.GetInt("Coin",500);}
		set{PlayerPrefs.SetInt("Coin",value);}
	}
	public int SelectCarNum{
		get{return PlayerPrefs.GetInt("SelectCarNum",0);}
		set{PlayerPrefs.SetInt("SelectCarNum",value);}
	}
	public string SelectCarStr{
		get{return PlayerPrefs.GetString("SelectCarStr",CarCharacter[0][0]);}
		set{PlayerPrefs.SetString("SelectCarStr",value);}
	}
	public int SelectCarColor{
		get{return PlayerPrefs.GetInt("SelectCarColor",0);}
		set{PlayerPrefs.SetInt("SelectCarColor",value);}
	}
	public int GameType{
		get{return PlayerPrefs.GetInt("GameType",1);}
		set{PlayerPrefs.SetInt("GameType",value);}
	}
	public int Difficulty{
		get{return PlayerPrefs.GetInt("Difficulty",1);}
		set{PlayerPrefs.SetInt("Difficulty",value);}
	}
	// A volume above 0.001 is also kept as the last one, which unmuting restores.
	public float musicVolume{
		get{return PlayerPrefs.GetFloat("musicVolume",1);}
		set{PlayerPrefs.SetFloat("musicVolume",value);if(value>0.001f){PlayerPrefs.SetFloat("musicVolumeLast",value);}}
	}
	public float soundVolume{
		get{return PlayerPrefs.GetFloat("soundVolume",1);}
		set{PlayerPrefs.SetFloat("soundVolume",value);if(value>0.001f){PlayerPrefs.SetFloat("soundVolumeLast",value);}}
	}
	public float musicVolumeLast{
		get{return PlayerPrefs.GetFloat("musicVolumeLast",1);}
	}
	public float soundVolumeLast{
		get{return PlayerPrefs.GetFloat("soundVolumeLast",1);}
	}
	public bool EffectValueGet(string key){
		return PlayerPrefs.GetInt(key,0)==1;
	}
	public void EffectValueSet(string key,bool value){
		PlayerPrefs.SetInt(key,value?1:0);
	}
	public int RecordGet(int mode){
		return PlayerPrefs.GetInt("Record"+mode,0);
	}
	// Only a better score replaces the record.
	public void RecordSet(int mode,int score){
		if(score>RecordGet(mode)){PlayerPrefs.SetInt("Record"+mode,score);}
	}
	// Slot 0 holds the car's price until it is bought (0 once owned); slots 1 to 3 the stat levels.
	public int CarCharacterUpgradeGet(int car,int slot){
		return PlayerPrefs.GetInt("Upgrade"+car+"_"+slot,slot==0?CarPrice[car]:0);
	}
	public void CarCharacterUpgradeSet(int car,int slot,int value){
		PlayerPrefs.SetInt("Upgrade"+car+"_"+slot,value);
	}
}
