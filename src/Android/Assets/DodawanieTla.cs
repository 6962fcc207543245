/*
 * Spawns a background tile at z=5 when the player moves more than 18 units in x or 10 in y from
 * the last tile anchor (tloX, tloY). The anchor starts at the origin.
 */
using UnityEngine;

public class DodawanieTla : MonoBehaviour 
{
	public GameObject tlo;
	public Transform gracz;
	
	float tloX;
	float tloY;
	
	void Start () 
	{
		tloX = 0;
		tloY = 0;
	}
	
	void Update()
	{
		if(!gracz) return;
		// Only the axis that crossed its threshold moves, so a diagonal move can spawn two tiles
		// in one frame.
		if(gracz.transform.position.x+18 < tloX)
		{
			tloX = gracz.transform.position.x;
			Instantiate(tlo, new Vector3(tloX, tloY, 5), Quaternion.identity);
		}
		
		if(gracz.transform.position.x-18 > tloX)
		{
			tloX = gracz.transform.position.x;
			Instantiate(tlo, new Vector3(tloX, tloY, 5), Quaternion.identity);
		}
		
		if(gracz.transform.position.y+10 < tloY)
		{
			tloY = gracz.transform.position.y;
			Instantiate(tlo, new Vector3(tloX, tloY, 5), Quaternion.identity);
		}
		
		if(gracz.transform.position.y-10 > tloY)
		{
			tloY = gracz.transform.position.y;
			Instantiate(tlo, new Vector3(tloX, tloY, 5), Quaternion.identity);
		}
	}
}
