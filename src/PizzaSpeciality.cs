/*
 * Holds a 0/1 topping array and names the fixed recipe it matches exactly, or gives string.Empty
 * when none matches or the lengths differ.
 */
using UnityEngine;

public class PizzaSpeciality {
	
	public int[] TOPPING_ENABLED;
	public int TOPPING_COUNT;
	
	public PizzaSpeciality(){
		
	}
	
	public PizzaSpeciality(int count){
		TOPPING_COUNT = count;
		TOPPING_ENABLED = new int[TOPPING_COUNT];
		for(int i=0;i<TOPPING_COUNT;i++){
			TOPPING_ENABLED[i] = 0;
		}
	}
	
	public PizzaSpeciality(int[] args){
		TOPPING_COUNT = args.Length;
		Debug.Log("Setting Speciality: "+args);
		TOPPING_ENABLED = new int[TOPPING_COUNT];
		for(int i=0;i<TOPPING_COUNT;i++){
			TOPPING_ENABLED[i] = args[i];
		}
	}
	
	public static int[] PEPPERONI = new int[] { 1,1,1,0,0,0,0,0,0 };
	public static int[] HAWAIIAN = new int[] { 1,1,0,0,0,0,1,1,0 };
	public static int[] VEGGIE = new int[] { 1,1,0,1,1,1,0,0,1 };
	public static int[] SUPREME = new int[] { 1,1,1,1,1,1,0,1,1 };
	public static int[] CHEESE = new int[] { 1,1,0,0,0,0,0,0,0 };
	
	public bool Compare(int[] pizza){
		Debug.Log("Comparing "+PrintArray(TOPPING_ENABLED)+" to "+PrintArray(pizza));
		// Example: {1,1,1,0,0,0,0,0,0} from base, cheese and pepperoni equals PEPPERONI but not
		// CHEESE, whose index 2 is 0.
		if(pizza.Length == TOPPING_ENABLED.Length){
			for(int i=0;i<TOPPING_COUNT;i++){
				if(TOPPING_ENABLED[i]!=pizza[i]) return false;
			}
		}
		return pizza.Length == TOPPING_ENABLED.Length;
	}
	
	public void setPizza(int[] pizza){
		if(pizza.Length == TOPPING_ENABLED.Length){
			TOPPING_ENABLED = pizza;
		}
	}
	
	/// <summary>
	/// Matching is exact and the five tables all differ, so at most one of them can match.
	/// </summary>
	public string CheckSpeciality(){
		if(Compare (PEPPERONI)) return "PEPPERONI";
		if(Compare (HAWAIIAN)) return "HAWAIIAN";
		if(Compare (VEGGIE)) return "VEGGIE";
		if(Compare (SUPREME)) return "SUPREME";
		if(Compare (CHEESE)) return "CHEESE";
		return string.Empty;
	}
	
	
	public string PrintArray(int[] a){
		string outString = string.Empty;
		// Joins all but the last element with ", " and then appends the last one, so {1,0} prints
		// as "1, 0".
		for(int i=0;i<a.Length - 1;i++){
			outString += a[i] + ", ";
		}
		
		outString += a[a.Length-1];
		return outString;
	}
	
}
