/*
 * Shows the lives bonus as three digits and adds it to the coin total. Start hides all thirty
 * digit renderers. contar then multiplies the stored lives by valorVida and adds the product to
 * the "grana" PlayerPrefs key. contar picks the hundreds digit and hands the remainder to dezenas,
 * which picks the tens and passes the rest to unidades, so one renderer per place ends up enabled.
 * The credit is written on every Start while the "score_ativar" flag reads "true".
 */
using UnityEngine;
using System;

[Serializable]
public class score_ativar : MonoBehaviour
{
	/// <summary>
	/// The code enables cN for hundreds digit N, dN for tens and uN for units, so each group of ten
	/// renders one place of the number.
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
	public int resultado;
	public int vidas;
	/// <summary>
	/// Coins per remaining life; this class never assigns it, so it stays at whatever value the
	/// object carries.
	/// </summary>
	public int valorVida;
	public int unidade;
	public bool calculou;
	/// <summary>
	/// Holds the two-digit remainder only for totals from 100 to 299; from 300 up, contar reduces
	/// resultado itself.
	/// </summary>
	public int provisorio;

	public void Start()
	{
		// Every digit starts hidden, and the later branches rely on it: each enables one digit and
		// hides only one neighbour, so without this pass other digits could stay visible.
		this.c0.transform.renderer.enabled = false;
		this.c1.transform.renderer.enabled = false;
		this.c2.transform.renderer.enabled = false;
		this.c3.transform.renderer.enabled = false;
		this.c4.transform.renderer.enabled = false;
		this.c5.transform.renderer.enabled = false;
		this.c6.transform.renderer.enabled = false;
		this.c7.transform.renderer.enabled = false;
		this.c8.transform.renderer.enabled = false;
		this.c9.transform.renderer.enabled = false;
		this.d0.transform.renderer.enabled = false;
		this.d1.transform.renderer.enabled = false;
		this.d2.transform.renderer.enabled = false;
		this.d3.transform.renderer.enabled = false;
		this.d4.transform.renderer.enabled = false;
		this.d5.transform.renderer.enabled = false;
		this.d6.transform.renderer.enabled = false;
		this.d7.transform.renderer.enabled = false;
		this.d8.transform.renderer.enabled = false;
		this.d9.transform.renderer.enabled = false;
		this.u0.transform.renderer.enabled = false;
		this.u1.transform.renderer.enabled = false;
		this.u2.transform.renderer.enabled = false;
		this.u3.transform.renderer.enabled = false;
		this.u4.transform.renderer.enabled = false;
		this.u5.transform.renderer.enabled = false;
		this.u6.transform.renderer.enabled = false;
		this.u7.transform.renderer.enabled = false;
		this.u8.transform.renderer.enabled = false;
		this.u9.transform.renderer.enabled = false;
		contar();
	}

	public void contar()
	{
		// Runs only when the stored string is exactly "true"; otherwise nothing is shown and grana
		// is left unchanged.
		if (PlayerPrefs.GetString("score_ativar") == "true")
		{
			this.vidas = PlayerPrefs.GetInt("vidas");
			// Example: valorVida 50 and 3 stored lives give 150, which is added to grana before
			// anything is displayed.
			this.resultado = this.valorVida * this.vidas;
			PlayerPrefs.SetInt("grana", PlayerPrefs.GetInt("grana") + this.resultado);
			// The ranges are tested in ascending order, and each branch strips the hundreds, so
			// later tests see a value below 100 and do not match. A total above 999 or below 0
			// matches no branch: all digits stay hidden, though grana was still credited.
			if (this.resultado >= 0 && this.resultado <= 99)
			{
				this.c1.transform.renderer.enabled = false;
				this.c0.transform.renderer.enabled = true;
				dezenas(this.resultado);
			}
			if (this.resultado >= 100 && this.resultado <= 199)
			{
				this.c2.transform.renderer.enabled = false;
				// Tracing 150: c1 is shown and 50 goes to dezenas, which shows d5 and passes 0 to
				// unidades, which shows u0.
				this.c1.transform.renderer.enabled = true;
				this.provisorio = this.resultado - 100;
				dezenas(this.provisorio);
			}
			if (this.resultado >= 200 && this.resultado <= 299)
			{
				this.c3.transform.renderer.enabled = false;
				this.c2.transform.renderer.enabled = true;
				this.provisorio = this.resultado - 200;
				dezenas(this.provisorio);
			}
			if (this.resultado >= 300 && this.resultado <= 399)
			{
				this.c4.transform.renderer.enabled = false;
				this.c3.transform.renderer.enabled = true;
				// From here up, resultado is overwritten with its last two digits, so after contar
				// it no longer holds the credited total.
				this.resultado -= 300;
				dezenas(this.resultado);
			}
			if (this.resultado >= 400 && this.resultado <= 499)
			{
				this.c5.transform.renderer.enabled = false;
				this.c4.transform.renderer.enabled = true;
				this.resultado -= 400;
				dezenas(this.resultado);
			}
			if (this.resultado >= 500 && this.resultado <= 599)
			{
				this.c6.transform.renderer.enabled = false;
				this.c5.transform.renderer.enabled = true;
				this.resultado -= 500;
				dezenas(this.resultado);
			}
			if (this.resultado >= 600 && this.resultado <= 699)
			{
				this.c7.transform.renderer.enabled = false;
				this.c6.transform.renderer.enabled = true;
				this.resultado -= 600;
				dezenas(this.resultado);
			}
			if (this.resultado >= 700 && this.resultado <= 799)
			{
				this.c8.transform.renderer.enabled = false;
				this.c7.transform.renderer.enabled = true;
				this.resultado -= 700;
				dezenas(this.resultado);
			}
			if (this.resultado >= 800 && this.resultado <= 899)
			{
				this.c9.transform.renderer.enabled = false;
				this.c8.transform.renderer.enabled = true;
				this.resultado -= 800;
				dezenas(this.resultado);
			}
			if (this.resultado >= 900 && this.resultado <= 999)
			{
				// There is no c10, so this branch hides c0 as its neighbour.
				this.c0.transform.renderer.enabled = false;
				this.c9.transform.renderer.enabled = true;
				this.resultado -= 900;
				dezenas(this.resultado);
			}
		}
	}

	/// <summary>
	/// Shows the tens digit of a value from 0 to 99 and passes the units to unidades; a value
	/// outside that range shows nothing.
	/// </summary>
	public void dezenas(int dezena)
	{
		if (dezena >= 0 && dezena <= 9)
		{
			this.d1.transform.renderer.enabled = false;
			this.d0.transform.renderer.enabled = true;
			this.unidade = dezena;
			unidades(this.unidade);
		}
		if (dezena >= 10 && dezena <= 19)
		{
			this.d2.transform.renderer.enabled = false;
			this.d1.transform.renderer.enabled = true;
			this.unidade = dezena - 10;
			unidades(this.unidade);
		}
		if (dezena >= 20 && dezena <= 29)
		{
			this.d3.transform.renderer.enabled = false;
			this.d2.transform.renderer.enabled = true;
			this.unidade = dezena - 20;
			unidades(this.unidade);
		}
		if (dezena >= 30 && dezena <= 39)
		{
			this.d4.transform.renderer.enabled = false;
			this.d3.transform.renderer.enabled = true;
			this.unidade = dezena - 30;
			unidades(this.unidade);
		}
		if (dezena >= 40 && dezena <= 49)
		{
			this.d5.transform.renderer.enabled = false;
			this.d4.transform.renderer.enabled = true;
			this.unidade = dezena - 40;
			unidades(this.unidade);
		}
		if (dezena >= 50 && dezena <= 59)
		{
			this.d6.transform.renderer.enabled = false;
			this.d5.transform.renderer.enabled = true;
			this.unidade = dezena - 50;
			unidades(this.unidade);
		}
		if (dezena >= 60 && dezena <= 69)
		{
			this.d7.transform.renderer.enabled = false;
			this.d6.transform.renderer.enabled = true;
			this.unidade = dezena - 60;
			unidades(this.unidade);
		}
		if (dezena >= 70 && dezena <= 79)
		{
			this.d8.transform.renderer.enabled = false;
			this.d7.transform.renderer.enabled = true;
			this.unidade = dezena - 70;
			unidades(this.unidade);
		}
		if (dezena >= 80 && dezena <= 89)
		{
			this.d9.transform.renderer.enabled = false;
			this.d8.transform.renderer.enabled = true;
			this.unidade = dezena - 80;
			unidades(this.unidade);
		}
		if (dezena >= 90 && dezena <= 99)
		{
			this.d0.transform.renderer.enabled = false;
			this.d9.transform.renderer.enabled = true;
			this.unidade = dezena - 90;
			unidades(this.unidade);
		}
	}

	/// <summary>
	/// Shows uN for unidad N from 0 to 9 and hides the next digit up (u0 for 9); any other value
	/// changes nothing.
	/// </summary>
	public void unidades(int unidad)
	{
		if (unidad == 0)
		{
			this.u1.transform.renderer.enabled = false;
			this.u0.transform.renderer.enabled = true;
		}
		if (unidad == 1)
		{
			this.u2.transform.renderer.enabled = false;
			this.u1.transform.renderer.enabled = true;
		}
		if (unidad == 2)
		{
			this.u3.transform.renderer.enabled = false;
			this.u2.transform.renderer.enabled = true;
		}
		if (unidad == 3)
		{
			this.u4.transform.renderer.enabled = false;
			this.u3.transform.renderer.enabled = true;
		}
		if (unidad == 4)
		{
			this.u5.transform.renderer.enabled = false;
			this.u4.transform.renderer.enabled = true;
		}
		if (unidad == 5)
		{
			this.u6.transform.renderer.enabled = false;
			this.u5.transform.renderer.enabled = true;
		}
		if (unidad == 6)
		{
			this.u7.transform.renderer.enabled = false;
			this.u6.transform.renderer.enabled = true;
		}
		if (unidad == 7)
		{
			this.u8.transform.renderer.enabled = false;
			this.u7.transform.renderer.enabled = true;
		}
		if (unidad == 8)
		{
			this.u9.transform.renderer.enabled = false;
			this.u8.transform.renderer.enabled = true;
		}
		if (unidad == 9)
		{
			this.u0.transform.renderer.enabled = false;
			this.u9.transform.renderer.enabled = true;
		}
	}
}
