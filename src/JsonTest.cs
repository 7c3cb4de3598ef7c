/*
 * Builds a sample family with three randomly placed members. It then round-trips the data through
 * Newtonsoft JSON three ways: as the whole FamilyList object, as the plain member list, and as a
 * dictionary keyed by name. Each time it logs the JSON text and the rebuilt objects. Parsing goes
 * through JSONReader.Read, which logs the error and returns null on failure, and DisplayFamilyList
 * checks for that null. Start finishes by parsing a fixed login string into PlatformClass.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.Generic;

public class Person
{
	public string name;
	public int age;
	public int sex;
	public string tellphone;
	public double height;
	public Vector3 pos;
	public Quaternion rot;
	
	/// <summary>
	/// The attribute makes Newtonsoft write and read this private field. On load, the value stored
	/// in the JSON replaces the random value from the initializer, so the number that ToString
	/// prints survives a round trip. The int overload of Random.Range returns 0 to 32766.
	/// </summary>
	[JsonProperty]
	private int test = Random.Range(0, 32767);
	public void SetTest(int a)
	{
		test = a;	
	}
	
	public override string ToString()
	{
		return string.Format("Person >> name {0}, age {1}, sex {2}, tellphone {3}, height {4}, pos {5}, rot {6}, {7}"
			, name, age, sex, tellphone, height, pos, rot, test);
	}
}

public class FamilyInfo
{
	public string name;
	public string address;
	public List<Person> member;
}

public class FamilyList
{
	public List<FamilyInfo> family_list;
}
 
public class JsonTest : MonoBehaviour 
{ 
    public FamilyList m_FamilyList;
	
	public string json;
	// Use this for initialization
	void Start () 
	{
        // Registers LitJson conversions so floats are written as doubles and doubles are read back
        // into float fields. These apply to LitJson.JsonMapper only, not to JsonConvert.
        LitJson.JsonMapper.RegisterExporter<float>((obj, writer) => writer.Write(System.Convert.ToDouble(obj)));
        LitJson.JsonMapper.RegisterImporter<double, float>(System.Convert.ToSingle);

        m_FamilyList = new FamilyList();
		
		// init m_FamilyList
		m_FamilyList.family_list = new List<FamilyInfo>();
		
		FamilyInfo info = new FamilyInfo();
		info.name = "张家";  
		m_FamilyList.family_list.Add (info);
		
		// init family
		info.member = new List<Person>();
		info.address = "北京市石景山区八宝游乐园";
		
		Person per = new Person();  
		info.member.Add (per);  
		per.name = "张老大";  
		per.age = 18;
		per.sex = 0;
		per.tellphone = "13800000001";
		per.height = 1.75;
		per.pos = Random.insideUnitSphere * 100;
		per.rot = Quaternion.Euler(Random.insideUnitSphere * 360);

		per = new Person(); 
		info.member.Add (per);  
		per.name = "张老二";  
		per.age = 20;
		per.sex = 0;
		per.tellphone = "13800000002";
		per.height = 1.75; 
		per.pos = Random.insideUnitSphere * 100;
		per.rot = Quaternion.Euler(Random.insideUnitSphere * 360);

		per = new Person(); 
		info.member.Add (per);  
		per.name = "张三";  
		per.age = 25;
		per.sex = 1;
		per.tellphone = "13800000003";
		per.height = 1.75; 
		per.pos = Random.insideUnitSphere * 100;
		per.rot = Quaternion.Euler(Random.insideUnitSphere * 360);

        // Object 转换测试
        Debug.Log("============== Object序列化测试 ===============");
        json = JsonConvert.SerializeObject(m_FamilyList);
        Debug.Log(json);
        // Replaces m_FamilyList with the copy parsed back from json, so the display below shows
        // deserialized objects rather than the ones built above.
        ReloadFamilyData();
        DisplayFamilyList(m_FamilyList);
        Debug.Log("==================================\n");

        // List 转换测试
        Debug.Log("============== List序列化测试 ===============");
        List<Person> personList = info.member;
        json = JsonConvert.SerializeObject(personList);
        Debug.Log(json);
        personList = JSONReader.Read<List<Person>>(json, "读取失败");
        for (int i = 0; i < personList.Count; ++i)
        {
            Debug.Log(personList[i].ToString());
        }
        Debug.Log("==================================\n");

        // Map 转换测试
        Debug.Log("=============== Map序列化测试 ===============");
        // Keys each person by name. ToDictionary throws if two members share a name, which the
        // three distinct names above avoid.
        Dictionary<string, Person> personMap = personList.ToDictionary(k => k.name, v => v);
        json = JsonConvert.SerializeObject(personMap);
        Debug.Log("map >>> " + json);
        personMap = JSONReader.Read<Dictionary<string, Person>>(json, "读取失败");
        foreach (var pair in personMap)
        {
            Debug.Log(pair.Value);
        }
        Debug.Log("==================================\n");

        // The ext value is a JSON object escaped into a string, so the outer parse sees ext as a
        // plain string value.
        string aa = "{\"uid\":\"fnuid0001\",\"fnpid\":\"0\",\"channel\":\"4399sy\",\"ext\":\"{\\\"uid\\\":\\\"fnuid0001\\\",\\\"fngid\\\":\\\"<GAME_ID>\\\",\\\"fnpid\\\":\\\"0\\\",\\\"token\\\":\\\"<TOKEN>\\\",\\\"name\\\":\\\"fn_user_01\\\"}\",\"name\":\"fn_user_01\"}";
        Debug.Log(aa);
        PlatformClass parse = JSONReader.Read<PlatformClass>(aa, "读取失败");
        Debug.Log(parse.name + "||" + parse.uid + "||" + parse.fnpid + "||" + parse.channel + "||" + parse.ext);
    }
	
	private void ReloadFamilyData()
	{
		m_FamilyList = JSONReader.Read<FamilyList>(json, "读取FamilyList失败");
	}
	
	private void DisplayFamilyList(FamilyList familyList)
	{
		// Read returns null when parsing fails, so a failed reload stops here without logging
		// anything.
		if (familyList == null)
		{
			return;
		}
		
		foreach(FamilyInfo info in familyList.family_list)
		{
			Debug.LogFormat("Name: {0}, Addr: {1}, Member: {2}", info.name, info.address, info.member.Count);
			foreach(Person person in info.member)
			{
				Debug.Log(person.ToString());
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{	
		
	}
}
