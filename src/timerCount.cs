/*
 * Counts down once per second from the starting value of resultado and shows that value as three
 * digits. Each digit has ten scene objects, one per numeral. Start marks the countdown as running
 * in PlayerPrefs and schedules contar. FixedUpdate splits the value into its hundreds digit,
 * dezenas splits the remainder into tens, and unidades shows the units. Each branch shows the
 * numeral for the current digit and hides only the numeral one above it. This matches a value that
 * falls by one step at a time.
 */
using System;
using UnityEngine;

[Serializable]
public class timerCount : MonoBehaviour
{
	/// <summary>
	/// The c objects are the numerals for the hundreds digit, indexed by that digit.
	/// </summary>
	public GameObject c0;
	public GameObject c1;
	public GameObject c2;
	public GameObject c3;
	public GameObject c4;
	public GameObject c5;
	public GameObject c6;
	public GameObject c7;
	public GameObject c8;
	public GameObject c9;
	/// <summary>
	/// The d objects are the numerals for the tens digit.
	/// </summary>
	public GameObject d0;
	public GameObject d1;
	public GameObject d2;
	public GameObject d3;
	public GameObject d4;
	public GameObject d5;
	public GameObject d6;
	public GameObject d7;
	public GameObject d8;
	public GameObject d9;
	/// <summary>
	/// The u objects are the numerals for the units digit.
	/// </summary>
	public GameObject u0;
	public GameObject u1;
	public GameObject u2;
	public GameObject u3;
	public GameObject u4;
	public GameObject u5;
	public GameObject u6;
	public GameObject u7;
	public GameObject u8;
	public GameObject u9;
	public int record;
	/// <summary>
	/// This is the remaining count in seconds. Its starting value comes from the inspector, and
	/// contar lowers it.
	/// </summary>
	public int resultado;
	/// <summary>
	/// Holds the units digit that dezenas passes on, for example 3 when the tens remainder is 53.
	/// </summary>
	public int unidade;
	public bool calculou;
	/// <summary>
	/// Holds the value minus its hundreds, always 0 to 99 whenever it is set.
	/// </summary>
	public int provisorio;
	public virtual void Start ()
	{
		// The "tempo" key is reset to "nao" here and set to "fim" once the count reaches zero.
		PlayerPrefs.SetString("tempo", "nao");
		// The first decrement happens one second after Start, then once every second.
		InvokeRepeating("contar", 1, 1);
	}
	
	public virtual void FixedUpdate ()
	{
		// This check keeps writing "fim" on every physics step while the value is at or below
		// zero.
		if (resultado <= 0)
		{
			PlayerPrefs.SetString("tempo", "fim");
		}

		// Worked example: at 253 the branch for 200 to 299 runs. It hides c3, shows c2 and passes
		// 53 to dezenas, which hides d6 and shows d5. It then passes 3 to unidades, which hides u4
		// and shows u3. Values below 0 or above 999 match no branch, so the digits keep their last
		// state.
		if (resultado >= 0 && resultado <= 99)
		{
			c1.transform.renderer.enabled = false;
			c0.transform.renderer.enabled = true;
			dezenas(resultado);
		}

		if (resultado >= 100 && resultado <= 199)
		{
			c2.transform.renderer.enabled = false;
			c1.transform.renderer.enabled = true;
			provisorio = resultado - 100;
			dezenas(provisorio);
		}

		if (resultado >= 200 && resultado <= 299)
		{
			c3.transform.renderer.enabled = false;
			c2.transform.renderer.enabled = true;
			provisorio = resultado - 200;
			dezenas(provisorio);
		}

		if (resultado >= 300 && resultado <= 399)
		{
			c4.transform.renderer.enabled = false;
			c3.transform.renderer.enabled = true;
			provisorio = resultado - 300;
			dezenas(provisorio);
		}

		if (resultado >= 400 && resultado <= 499)
		{
			c5.transform.renderer.enabled = false;
			c4.transform.renderer.enabled = true;
			provisorio = resultado - 400;
			dezenas(provisorio);
		}

		if (resultado >= 500 && resultado <= 599)
		{
			c6.transform.renderer.enabled = false;
			c5.transform.renderer.enabled = true;
			provisorio = resultado - 500;
			dezenas(provisorio);
		}

		if (resultado >= 600 && resultado <= 699)
		{
			c7.transform.renderer.enabled = false;
			c6.transform.renderer.enabled = true;
			provisorio = resultado - 600;
			dezenas(provisorio);
		}

		if (resultado >= 700 && resultado <= 799)
		{
			c8.transform.renderer.enabled = false;
			c7.transform.renderer.enabled = true;
			provisorio = resultado - 700;
			dezenas(provisorio);
		}

		if (resultado >= 800 && resultado <= 899)
		{
			c9.transform.renderer.enabled = false;
			c8.transform.renderer.enabled = true;
			provisorio = resultado - 800;
			dezenas(provisorio);
		}

		// Here the object hidden is c0, the numeral after 9 when counting upward.
		if (resultado >= 900 && resultado <= 999)
		{
			c0.transform.renderer.enabled = false;
			c9.transform.renderer.enabled = true;
			provisorio = resultado - 900;
			dezenas(provisorio);
		}
	}

	
	/// <summary>
	/// Takes a value from 0 to 99, shows its tens numeral and forwards the units to unidades.
	/// Anything outside that range changes nothing.
	/// </summary>
	public virtual void dezenas (int dezena)
	{
		if (dezena >= 0 && dezena <= 9)
		{
			d1.transform.renderer.enabled = false;
			d0.transform.renderer.enabled = true;
			unidade = dezena;
			unidades(unidade);
		}

		if (dezena >= 10 && dezena <= 19)
		{
			d2.transform.renderer.enabled = false;
			d1.transform.renderer.enabled = true;
			unidade = dezena - 10;
			unidades(unidade);
		}

		if (dezena >= 20 && dezena <= 29)
		{
			d3.transform.renderer.enabled = false;
			d2.transform.renderer.enabled = true;
			unidade = dezena - 20;
			unidades(unidade);
		}

		if (dezena >= 30 && dezena <= 39)
		{
			d4.transform.renderer.enabled = false;
			d3.transform.renderer.enabled = true;
			unidade = dezena - 30;
			unidades(unidade);
		}

		if (dezena >= 40 && dezena <= 49)
		{
			d5.transform.renderer.enabled = false;
			d4.transform.renderer.enabled = true;
			unidade = dezena - 40;
			unidades(unidade);
		}

		if (dezena >= 50 && dezena <= 59)
		{
			d6.transform.renderer.enabled = false;
			d5.transform.renderer.enabled = true;
			unidade = dezena - 50;
			unidades(unidade);
		}

		if (dezena >= 60 && dezena <= 69)
		{
			d7.transform.renderer.enabled = false;
			d6.transform.renderer.enabled = true;
			unidade = dezena - 60;
			unidades(unidade);
		}

		if (dezena >= 70 && dezena <= 79)
		{
			d8.transform.renderer.enabled = false;
			d7.transform.renderer.enabled = true;
			unidade = dezena - 70;
			unidades(unidade);
		}

		if (dezena >= 80 && dezena <= 89)
		{
			d9.transform.renderer.enabled = false;
			d8.transform.renderer.enabled = true;
			unidade = dezena - 80;
			unidades(unidade);
		}

		if (dezena >= 90 && dezena <= 99)
		{
			// Hides d0 as the upper neighbour of d9. A drop from 100 to 99 leaves d0 hidden and d9
			// shown.
			d0.transform.renderer.enabled = false;
			d9.transform.renderer.enabled = true;
			unidade = dezena - 90;
			unidades(unidade);
		}
	}

	
	/// <summary>
	/// Shows the numeral for a units value from 0 to 9 and hides the next numeral up, so going from
	/// 4 to 3 hides u4.
	/// </summary>
	public virtual void unidades (int unidad)
	{
		if (unidad == 0)
		{
			u1.transform.renderer.enabled = false;
			u0.transform.renderer.enabled = true;
		}

		if (unidad == 1)
		{
			u2.transform.renderer.enabled = false;
			u1.transform.renderer.enabled = true;
		}

		if (unidad == 2)
		{
			u3.transform.renderer.enabled = false;
			u2.transform.renderer.enabled = true;
		}

		if (unidad == 3)
		{
			u4.transform.renderer.enabled = false;
			u3.transform.renderer.enabled = true;
		}

		if (unidad == 4)
		{
			u5.transform.renderer.enabled = false;
			u4.transform.renderer.enabled = true;
		}

		if (unidad == 5)
		{
			u6.transform.renderer.enabled = false;
			u5.transform.renderer.enabled = true;
		}

		if (unidad == 6)
		{
			u7.transform.renderer.enabled = false;
			u6.transform.renderer.enabled = true;
		}

		if (unidad == 7)
		{
			u8.transform.renderer.enabled = false;
			u7.transform.renderer.enabled = true;
		}

		if (unidad == 8)
		{
			u9.transform.renderer.enabled = false;
			u8.transform.renderer.enabled = true;
		}

		if (unidad == 9)
		{
			// For 9, the numeral above is u0, the value a count shows just before it wraps from 10
			// down to 9.
			u0.transform.renderer.enabled = false;
			u9.transform.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Has no lower bound, so the value keeps going negative after zero.
	/// </summary>
	public virtual void contar ()
	{
		resultado--;
	}
	
	public virtual void Main ()
	{
	}
}
