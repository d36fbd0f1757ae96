using UnityEngine;
using System.IO;

/// <summary>
/// Holds board and piece references; the private methods are examples of PlayerPrefs and file
/// reads.
/// </summary>
public class StagesMemory : MonoBehaviour 
{
	public Board board;
	public GameObject[] pieces;

	void exempletoAccessPrefs()
	{
		//salva na memoria do celular 10 pontos com o nome de "Player Score"
		PlayerPrefs.SetInt("Player Score", 10);
	}	
	
	void ExempleToReadFiles()
	{
		// ReadAllText throws if the file or drive is missing.
		string text = File.ReadAllText(@"E:\test\WriteText.txt");			
		print("Contents of WriteText.txt = {0}" + text); 
		
		string[] lines = File.ReadAllLines(@"E:\test\WriteLines2.txt");
		System.Console.WriteLine("Contents of WriteLines2.txt = "); 
		foreach (string line in lines)
		{
			print(line);
		}
	}
		
}
