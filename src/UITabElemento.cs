/*
 * Drives one list row that shows an Elemento, a Mellora or a Logro. SetElemento, SetMellora and
 * SetLogro each set one of these and null the other two, so at most one is held. Start must run
 * before any setter, because it finds the child buttons by name, wires their clicks, caches the
 * slider, its text and the particle renderer, and builds the colours the lock-state methods apply.
 * ActualizarSegundo refreshes the pot slider, enables buying against the bank balance and shows
 * the collect button when the pot is full. Clicks go to OnClickAmpliar, which buys or upgrades,
 * and to OnClickRecolectar, which collects.
 */
using UnityEngine;
using UnityEngine.UI;
using Boomlagoon.JSON;
using UnityEngine.Advertisements;

public class UITabElemento : MonoBehaviour
{
	public Text mTitulo;
	public Text mDescripcion;
	public Text mCantidad;
	public Text mPorSegundo;

	private Button mButtonImagen;
	private Button mButtonAmpliar;
	private Slider mSlider;
	private Button mBoteLleno;

	/// <summary>
	/// Set once Start has wired the buttons; a repeated Start then skips setup, so listeners are
	/// not added twice.
	/// </summary>
	private bool mElemCargado;

	/// <summary>
	/// Comes from GameManager.sInstance in Start, SetElemento and SetMellora, but SetLogro takes it
	/// from its caller.
	/// </summary>
	private GameManager mGameManager;

	//Estos tres son excluyentes, solo tendran datos en uno de ellos a la vez
	private Elemento mElemento;
	private Mellora mMellora;
	private Logro mLogro;

	//Sprites
	public Sprite mSpriteTransparente;
	public Sprite mSpriteElemento;
	public Sprite mSpriteButtonEnabled;
	public Sprite mSpriteButtonDisabled;

	//Colores
	private Color mColorPanelVisible;
	/// <summary>
	/// Dark, mostly transparent tint that SetEstadoBloqueado* applies to the panel, icon, title and
	/// description of locked items.
	/// </summary>
	private Color mColorPanelOculto;
	private Color mColorTextoBlanco;
	private Color mColorTextoMarron;

	//Particulas
	public ParticleSystem mParticles;

	//Colores del slider
	private Color mColorSliderNormal;
	private Color mColorSliderDesactivado;
	/// <summary>
	/// Child of the slider named "Background", found by name in Start.
	/// </summary>
	private GameObject mSliderBackground;
	/// <summary>
	/// Text under the slider; Recalcular writes the pot capacity into it.
	/// </summary>
	private Text mTextSlider;

	//Efecto particula para dinero
	private Renderer mEfectoMaterial;

	//Metodos
	public void Start ()
	{
		// The guard keeps setup to a single run per component.
		if (mElemCargado == false)
		{
			//Panel dependiendo del estado
			mColorPanelVisible = new Color (1f, 1f, 1f, 0.3921f);
			mColorPanelOculto = new Color (0f, 0f, 0f, 0.11764705f);

			//Colores de texto
			mColorTextoBlanco = new Color (255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
			mColorTextoMarron = new Color (0.266667f, 0.1490196f, 0.01568274f, 1f);


			//Colores del slider dependiendo del estado
			mColorSliderNormal = new Color (0.662745f, 0.4f, 0.074509f, 1f);
			mColorSliderDesactivado = new Color (0.670588f, 0.670588f, 0.670588f, 1f);

			//Buscamos los botones y añadimos los eventos
			foreach (Button un_boton in GetComponentsInChildren<Button>())
			{
				// Buttons are matched by exact GameObject name. The row needs children with all
				// three names, since the setters use these buttons without null checks.
				if (un_boton.name.Equals ("ButtonElemAmpliar"))
				{
					mButtonAmpliar = un_boton;
					mButtonAmpliar.onClick.AddListener (() => { OnClickAmpliar (); });
				} else if (un_boton.name.Equals ("ButtonImage"))
				{
					mButtonImagen = un_boton;
					// Both the icon and the full-pot button lead to collecting.
					mButtonImagen.onClick.AddListener (() => { OnClickRecolectar (); });
				} else if (un_boton.name.Equals ("ButtonBoteLleno"))
				{
					mBoteLleno = un_boton;
					mBoteLleno.onClick.AddListener (() => { OnClickRecolectar (); });
				}
			}

			// Takes the first Slider found under this object.
			mSlider = GetComponentInChildren<Slider> ();

			// Scans every component under the slider; if several are named "Background", the last
			// one found is kept.
			foreach (Component un_child in mSlider.GetComponentsInChildren<Component>())
			{
				if (un_child.name.Equals ("Background"))
				{
					mSliderBackground = un_child.gameObject;
				}
			}
				
			mTextSlider = mSlider.GetComponentInChildren<Text> ();

			mElemCargado = true;

			// Expects a ParticleSystem child. Its Renderer's material is swapped later to match
			// the count tier.
			mEfectoMaterial = GetComponentInChildren<ParticleSystem> ().GetComponent<Renderer> ();

			mGameManager = GameManager.sInstance;
		}
	}

	public void SetElemento (Elemento elemento)
	{
		// Switching to contract mode clears the upgrade and achievement references below.
		mElemento = elemento;
		mGameManager = GameManager.sInstance;

		mMellora = null;
		mLogro = null;
		// Labels the collect button, which stays hidden until ActualizarSegundo finds a full pot.
		mBoteLleno.GetComponentInChildren<Text> ().text = mGameManager.GetIdioma ().GetTexto ("recolectar");
		mBoteLleno.gameObject.SetActive (false);

		GetComponent<Image> ().sprite = mSpriteElemento;
		mTitulo.gameObject.SetActive (true);
		mTitulo.text = mGameManager.GetIdioma ().GetTexto (mElemento.GetNombre ());
		mDescripcion.gameObject.SetActive (true);
		mDescripcion.text = mGameManager.GetIdioma ().GetTexto (mElemento.GetDescripcion ());
		mSlider.gameObject.SetActive (true);
		// The slider only displays the pot level and cannot be dragged.
		mSlider.interactable = false;
		mCantidad.gameObject.SetActive (true);
		mCantidad.text = mGameManager.GetUIManager().MoneyToString(mElemento.GetCantidad());

		mButtonImagen.gameObject.SetActive (true);
		// The icon is loaded by name from Resources. If it is absent, the previous sprite stays
		// and the missing path is logged.
		Sprite sprite = Resources.Load("UI/Sprites/icons/Contratos/" + mElemento.GetImagen(), typeof(Sprite)) as Sprite;
		if(sprite != null)
		{
			mButtonImagen.image.sprite = sprite;
		}
		else
		{
			Debug.Log("FALTA: " + "UI/Sprites/icons/Contratos/" + mElemento.GetImagen());	
		}

		mPorSegundo.gameObject.SetActive (true);
		// The icon only collects once the pot is full, so it starts disabled.
		mButtonImagen.enabled = false;

		// The row is locked while not unlocked. Unlocked rows also get their price text, colours
		// and slider bounds here.
		SetEstadoBloqueadoElemento (!mElemento.IsDesbloqueado ());

		ActualizarSegundo ();

		// Picks the particle material by count: above 99 ParticleDollarRosa, 75–99 Violeta, 50–74
		// Oro, 25–49 Plata. At 24 or fewer the renderer keeps its old material, so a row reused
		// from a 30-count contract keeps Plata.
		if (elemento.GetCantidad() > 99)
		{
			mEfectoMaterial.material = Resources.Load("Effects/Material/ParticleDollarRosa") as Material;
		}
		else if (elemento.GetCantidad() > 74)
		{
			mEfectoMaterial.material = Resources.Load("Effects/Material/ParticleDollarVioleta") as Material;
		}
		else if (elemento.GetCantidad() > 49)
		{
			mEfectoMaterial.material = Resources.Load("Effects/Material/ParticleDollarOro") as Material;
		}
		else if (elemento.GetCantidad() > 24)
		{
			mEfectoMaterial.material = Resources.Load("Effects/Material/ParticleDollarPlata") as Material;
		}

		// Re-hides the collect button even if ActualizarSegundo above showed it for a full pot;
		// mButtonImagen may still have been enabled there.
		mBoteLleno.gameObject.SetActive (false);
	}

	public void SetMellora (Mellora mellora)
	{
		GetComponent<Image> ().sprite = mSpriteElemento;
		mGameManager = GameManager.sInstance;

		mMellora = mellora;
		mElemento = null;
		mLogro = null;

		mTitulo.gameObject.SetActive (true);
		mTitulo.text = mGameManager.GetIdioma ().GetTexto (mMellora.GetNombre ());

		mDescripcion.gameObject.SetActive (true);
		mDescripcion.text = mGameManager.GetIdioma ().GetTexto (mMellora.GetDescripcion ());

		mSlider.gameObject.SetActive (false);
		mCantidad.gameObject.SetActive (false);

		// If available and not bought, the button is shown and clickable. If available and bought,
		// it is hidden. If not available, it is shown but not clickable.
		if (mMellora.IsDisponible())
		{
			mButtonAmpliar.gameObject.SetActive (true);
			mButtonAmpliar.enabled = true;

			if(mMellora.IsComprada())
			{
				mButtonAmpliar.gameObject.SetActive (false);
			}
		}
		else
		{
			mButtonAmpliar.gameObject.SetActive (true);
			mButtonAmpliar.enabled = false;
		}

		mButtonImagen.gameObject.SetActive (true);
		mButtonImagen.enabled = false;
		// Unlike SetElemento, a missing icon is not logged; the old sprite simply stays.
		Sprite sprite = Resources.Load("UI/Sprites/icons/MellorasTemporales/" + mMellora.GetImagen(), typeof(Sprite)) as Sprite;
		if(sprite != null)
		{
			mButtonImagen.image.sprite = sprite;
		}

		mBoteLleno.gameObject.SetActive (false);
		mPorSegundo.gameObject.SetActive (false);

		// Upgrades that are not available are drawn locked.
		SetEstadoBloqueadoMellora (!mMellora.IsDisponible ());
	}

	public void SetLogro (GameManager manager, Logro logro)
	{
		GetComponent<Image> ().sprite = mSpriteElemento;
		// Uses the manager passed in rather than GameManager.sInstance.
		mGameManager = manager;

		mLogro = logro;
		mMellora = null;
		mElemento = null;

		mTitulo.gameObject.SetActive (true);
		mTitulo.text = mGameManager.GetIdioma ().GetTexto (mLogro.GetNombre ());

		mDescripcion.gameObject.SetActive (true);
		mDescripcion.text = mGameManager.GetIdioma ().GetTexto (mLogro.GetDescripcion ());

		mSlider.gameObject.SetActive (false);
		mCantidad.gameObject.SetActive (false);
		mButtonAmpliar.gameObject.SetActive (false);

		mButtonImagen.gameObject.SetActive (true);
		Sprite sprite = Resources.Load("UI/Sprites/icons/Logros/" + mLogro.GetImagen(), typeof(Sprite)) as Sprite;
		if(sprite != null)
		{
			mButtonImagen.image.sprite = sprite;
		}

		mBoteLleno.gameObject.SetActive (false);
		mPorSegundo.gameObject.SetActive (false);
		mButtonImagen.enabled = false;

		// Achievements not yet obtained are drawn dimmed.
		SetEstadoBloqueadoLogro (!mLogro.IsConsequido ());
	}

	public void Recalcular ()
	{
		// Only contract rows have a pot and income; for other rows this does nothing.
		if (mElemento != null)
		{
			// The slider label shows the pot capacity, not its current level.
			mTextSlider.text = mGameManager.GetUIManager ().MoneyToString (mElemento.GetMaxActualBote ());

			mPorSegundo.text = mGameManager.GetUIManager().MoneyToString(mElemento.GetPorSegundo()) + " $/s";
		}
	}

	//Actualiza el slider del bote con lo pendiente por recoger
	//Tambien el boton de compra si tenemos dinero suficiente para comprar el elemento
	public void ActualizarSegundo ()
	{
		if (mElemento != null)
		{
			if (mElemento.IsDesbloqueado ())
			{
				// A set forced-update flag is consumed here: it is cleared and the unlocked layout
				// is reapplied once.
				if(mElemento.IsForzarActualizacion())
				{
					mElemento.SetForzarActualizacion(false);
					SetEstadoBloqueadoElemento(false);
				}

                // maxValue is set before value, so the new value is not clamped to an older,
                // smaller maximum.
                mSlider.maxValue = mElemento.GetMaxActualBote();
                mSlider.value = mElemento.GetActualBote();

				// A full pot needs at least one owned and current exactly equal to the maximum;
				// with zero owned there is nothing to collect.
				if(mElemento.GetCantidad()>0 && mElemento.GetMaxActualBote() == mElemento.GetActualBote())
				{
					mBoteLleno.gameObject.SetActive(true);
                    mButtonImagen.enabled = true;
                    mGameManager.GetUIManager().RecoleccionLista();

					// The collect tutorial starts only the first time a full pot is seen, because
					// the bank flag is cleared right after.
					if(GameManager.GetBanco().mPrimeraVezRecolectar)
					{
                        StartCoroutine(mGameManager.GetUIManager().MostrarTutoRecolectar());
						GameManager.GetBanco().mPrimeraVezRecolectar = false;
					}
				}

				// Buying is enabled when the price is at most the bank balance; for example, a
				// price of 100 with 100 in the bank is enabled.
				if(mElemento.GetActualPrecio() <= GameManager.GetBanco().GetDineroBanco())
				{
					mButtonAmpliar.image.sprite = mSpriteButtonEnabled;
					mButtonAmpliar.enabled = true;
				}
				else
				{
					mButtonAmpliar.image.sprite = mSpriteButtonDisabled;
					mButtonAmpliar.enabled = false;
				}
			}
			else
			{
				// While locked, only the next item to unlock shows how much money it needs; the
				// others have an empty description.
				if (mElemento.mIsUltimoAntesDesbloquear) 
				{
					mDescripcion.text = mGameManager.GetIdioma ().GetTexto ("disponible_en_1") + mGameManager.GetUIManager ().MoneyToString (mElemento.mCantidadDineroNecesarioAntesDesbloquear) + " $" + mGameManager.GetIdioma ().GetTexto ("disponible_en_2");
					mDescripcion.color = mColorTextoMarron;
				} else 
				{
					mDescripcion.text = string.Empty;
				}
			}
		}

		if (mMellora != null) 
		{
			if (mMellora.IsForzarActualizacion ()) 
			{
				mMellora.SetForzarActualizacion (false);
				SetEstadoBloqueadoMellora (false);	
			}

			// Shows the unlock hint only for an unavailable upgrade that is next in line.
			if (!mMellora.IsDisponible () && mMellora.mIsUltimoAntesDesbloquear) 
			{
				mDescripcion.text = mGameManager.GetIdioma ().GetTexto ("disponible_en_1") + mGameManager.GetUIManager ().MoneyToString (mMellora.mCantidadDineroNecesarioAntesDesbloquear) + " $" + mGameManager.GetIdioma ().GetTexto ("disponible_en_2");
				mDescripcion.color = mColorTextoMarron;
			}
		}

		if (mLogro != null) {
			if (mLogro.IsForzarActualizacion ()) 
			{
				mLogro.SetForzarActualizacion (false);
				SetEstadoBloqueadoLogro (false);
			}
		}
	}

    /// <summary>
    /// True only for an unlocked contract row whose forced-update flag is still set.
    /// ActualizarSegundo clears that flag, so this must be asked before that refresh or it returns
    /// false.
    /// </summary>
    public bool IsMostrarTutoContrato()
	{
		if (mElemento != null)
		{
			if ((mElemento.IsDesbloqueado() && mElemento.IsForzarActualizacion()))
			{
				return true;
			}
		}
		return false;
	}

	public void SetEstadoBloqueadoElemento (bool estado)
	{
		// A false value means unlocked: show the controls and restore normal colours.
		if (estado == false)
		{
			mButtonAmpliar.gameObject.SetActive (true);
			mSlider.gameObject.SetActive (true);
			mCantidad.gameObject.SetActive (true);
			mPorSegundo.gameObject.SetActive (true);

			mButtonAmpliar.enabled = true;
			mBoteLleno.enabled = true;

			// The buy button shows the current price.
			mButtonAmpliar.GetComponentInChildren<Text> ().text =  mGameManager.GetUIManager().MoneyToString (mElemento.GetActualPrecio ()) ;
			mTitulo.color = mColorTextoBlanco;
			mDescripcion.color = mColorTextoMarron;
			// Restores the normal description, replacing any "disponible_en" hint written while
			// locked.
			mDescripcion.text = mGameManager.GetIdioma().GetTexto(mElemento.mDescripcion);
			mSlider.maxValue = mElemento.GetMaxActualBote ();
			mSlider.value = mElemento.GetActualBote ();

			GetComponent<Image> ().color = mColorPanelVisible;
			mButtonImagen.image.color = mColorTextoBlanco;

			// Refreshes the pot label and income text.
			Recalcular ();
		} else
		{
			// Locked: hide the controls and dim the panel, icon and text with one tint; the
			// description text is left as is.
			mButtonAmpliar.gameObject.SetActive (false);

			GetComponent<Image> ().color = mColorPanelOculto;
			mButtonImagen.image.color = mColorPanelOculto;
			mTitulo.color = mColorPanelOculto;
			mDescripcion.color = mColorPanelOculto;
			mSlider.gameObject.SetActive (false);
			mCantidad.gameObject.SetActive (false);
			mPorSegundo.gameObject.SetActive (false);
		}
	}

	public void SetEstadoBloqueadoMellora (bool estado)
	{
		if (estado == false)
		{
			// A bought upgrade hides its button; otherwise availability decides between enabled
			// and disabled.
			if(mMellora.IsComprada())
			{
				mButtonAmpliar.gameObject.SetActive(false);

			}else if (mMellora.IsDisponible())
			{
				mButtonAmpliar.gameObject.SetActive (true);
				mButtonAmpliar.enabled = true;

				mDescripcion.text = mGameManager.GetIdioma ().GetTexto (mMellora.mDescripcion);
				mButtonAmpliar.image.sprite = mSpriteButtonEnabled;

				mButtonAmpliar.GetComponentInChildren<Text> ().text = mGameManager.GetUIManager ().MoneyToString (mMellora.GetPrecio ()) ;
			}
			else
			{
				mButtonAmpliar.gameObject.SetActive (true);
				mButtonAmpliar.enabled = false;
				mButtonAmpliar.image.sprite = mSpriteButtonDisabled;
			}

			mTitulo.color = mColorTextoBlanco;
			mDescripcion.color = mColorTextoMarron;

			GetComponent<Image> ().color = mColorPanelVisible;
			mButtonImagen.image.color = mColorTextoBlanco;

		} else
		{	
			mButtonAmpliar.gameObject.SetActive (false);

			GetComponent<Image> ().color = mColorPanelOculto;
			mButtonImagen.image.color = mColorPanelOculto;
			mDescripcion.color =  mColorPanelOculto;
			mTitulo.color = mColorPanelOculto;
			// The description is cleared; ActualizarSegundo may then write the unlock hint into
			// it.
			mDescripcion.text = string.Empty;
		}
	}

	public void SetEstadoBloqueadoLogro(bool estado)
	{
		// Achievement rows only change colours; no buttons or text content change.
		if (estado == false) {
			mTitulo.color = mColorTextoBlanco;
			mDescripcion.color = mColorTextoMarron;
			GetComponent<Image> ().color = mColorPanelVisible;
			mButtonImagen.image.color = mColorTextoBlanco;
		} else {
			GetComponent<Image> ().color = mColorPanelOculto;
			mButtonImagen.image.color = mColorPanelOculto;
			mTitulo.color = mColorPanelOculto;
			mDescripcion.color = mColorPanelOculto;
		
		}
	}

	public void OcultarElemento ()
	{
		// Blanks an unused row. Clearing all three references makes ActualizarSegundo, Recalcular
		// and the click handlers do nothing for it.
		GetComponent<Image> ().sprite = mSpriteTransparente;

		mElemento = null;
		mMellora = null;
		mLogro = null;

		mTitulo.gameObject.SetActive (false);
		mDescripcion.gameObject.SetActive (false);
		mButtonImagen.gameObject.SetActive (false);
		mButtonAmpliar.gameObject.SetActive (false);
		mCantidad.gameObject.SetActive (false);
		mSlider.gameObject.SetActive (false);
		mPorSegundo.gameObject.SetActive (false);
		mBoteLleno.gameObject.SetActive (false);
	}

	public void OnClickAmpliar ()
	{
		if (mElemento != null)
		{			
			// OnClickElementoAnadir returns whether the purchase went through; only then are the
			// count, price and effect refreshed.
			if(mElemento.OnClickElementoAnadir())
			{
				mCantidad.text = mGameManager.GetUIManager ().MoneyToString (mElemento.GetCantidad ());
				mButtonAmpliar.GetComponentInChildren<Text> ().text = mGameManager.GetUIManager().MoneyToString(mElemento.GetActualPrecio()) ;

                mGameManager.GetUIManager().MostrarBote();

                if (mElemento.GetCantidad() > 99)
				{
                    // Uses the same count tiers as SetElemento, but takes the materials held by
                    // GameManager instead of loading them from Resources.
                    mEfectoMaterial.material = mGameManager.billeteRosaEfecto;
                }
                else if (mElemento.GetCantidad() > 74)
				{
                    mEfectoMaterial.material = mGameManager.billeteVioletaEfecto;
                }
                else if (mElemento.GetCantidad() > 49)
				{
                    mEfectoMaterial.material = mGameManager.billeteOroEfecto;
                }
                else if (mElemento.GetCantidad() > 24)
				{
                    mEfectoMaterial.material = mGameManager.billetePlataEfecto;
                }

            }
		} else if (mMellora != null)
		{
			// After a successful upgrade, the bank rechecks lock states and this row refreshes at
			// once.
			if(mMellora.OnClickMellora())
			{
                mGameManager.GetUIManager().MostrarBote();
				GameManager.GetBanco().OnUpdateComprobarEstadosYBloqueados();
				ActualizarSegundo();

            }
		}
	}

	public void OnClickRecolectar ()
	{
		// Does nothing unless a contract is shown. After collecting, the full-pot button hides and
		// the icon stops taking clicks until ActualizarSegundo finds the pot full again.
		if (mElemento != null)
		{
			mElemento.Recolectar(mParticles);
			mGameManager.GetUIManager().MostrarBote();
			mBoteLleno.gameObject.SetActive (false);
            mButtonImagen.enabled = false;
			mGameManager.GetUIManager().SonidoRecolectar();
            mGameManager.GetUIManager().RecoleccionFinalizada();
		}
	}
}
