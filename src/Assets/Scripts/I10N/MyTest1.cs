/*
 * Start makes this object play "Skill2" through a playerAnimation message. Run serializes a Person
 * with LitJson, maps a JSON string back into a Person by field name, and prints the token, value
 * and value type of each token read from a nested JSON object.
 */
using UnityEngine;
using System.Collections;
using LitJson;
public class MyTest1 : MonoBehaviour {

	// Use this for initialization
	
	void Start () {
		
		
		transform.SendMessage("playerAnimation", "Skill2");
	}
	
	IEnumerator  Run()
	{
		yield return new WaitForSeconds(1f);
		
		string json = JsonMapper.ToJson(new Person(){Name = "tomas",Age = 19});
		
		string s = "{\"Age\":19,\"Name\":\"tomas\"}";
		
		Person nextP = JsonMapper.ToObject<Person>(s);
		
		string jsonDe = @"{""Joke"":
			{
				""name"":""qqqq"",
				""age"":16,
				""talk"":[""talk to me"",""where are you going""]
			}
		}";
		
		JsonData data = JsonMapper.ToObject(jsonDe);
		
		JsonReader read = new JsonReader(jsonDe);
		
		while(read.Read())
		{
			string type = read.Value!=null?read.Value.GetType().ToString():string.Empty;
			
			print(read.Token+"====="+read.Value+"====="+type);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public class Person
	{
		public int Age;
		public string Name;
	}
}
