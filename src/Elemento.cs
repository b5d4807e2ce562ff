/*
 * Models one idle-income producer: the units the player owns, the money it makes per second into a
 * capped pot, its price, and the threshold that unlocks it. A per-second tick fills the pot, or
 * with auto-collect returns the production to the caller. While locked, an element polls the bank,
 * and when it unlocks it flags the element at index mId + 1 in the bank's list as next to unlock.
 * Recalcular derives the current price, per-second output and pot cap from units, player level and
 * upgrade multipliers. A purchase asks the bank to recalculate, and offline production is added to
 * the pot at half the elapsed time.
 */
using System;
using UnityEngine;

[Serializable]
public class Elemento
{
    /// <summary>
    /// This field is not stored with the element, so after loading it stays unset until
    /// setGameManager runs. Recolectar uses it for the banknote effect.
    /// </summary>
    [NonSerialized]
    GameManager mGameManager;

    /// <summary>
    /// The id also serves as the element's position in the bank's element list: unlocking flags the
    /// entry at mId + 1.
    /// </summary>
    [SerializeField]
    int mId;

    public string mNombre;
    public string mDescripcion;
    public string mImagen;
    /// <summary>
    /// Holds money produced but not yet collected. It grows each tick up to mActualMaxBote and is
    /// emptied by Recolectar or by auto-collect.
    /// </summary>
    [SerializeField]
    UInt64 mBote;

    [SerializeField]
    public UInt64 mCantidad;
    public UInt64 mPorSegundoInicial;
    public UInt64 mMaxBoteInicial;
    /// <summary>
    /// The amount passed to the bank's accumulated-total checks; reaching it unlocks the element.
    /// </summary>
    public UInt64 mDesbloqueoEsteNivel;
    public UInt64 mPrecio;

    [SerializeField]
    public bool mDesbloqueado;
    /// <summary>
    /// Marks the locked element that the per-second tick checks against the bank. Other locked
    /// elements are checked only in the ten-second check.
    /// </summary>
    public bool mIsUltimoAntesDesbloquear;
    /// <summary>
    /// Holds the money still missing before unlock. It is refreshed each second while the element
    /// is flagged and reset to zero on unlock.
    /// </summary>
    public UInt64 mCantidadDineroNecesarioAntesDesbloquear;

    [SerializeField]
    UInt64 mActualPorSegundo;
    [SerializeField]
    UInt64 mActualPrecio;
    [SerializeField]
    UInt64 mActualMaxBote;
    [SerializeField]
    bool mBonificadorAutorecolectado;

    /// <summary>
    /// Raised on unlock and cleared only through SetForzarActualizacion; it is not stored with the
    /// element.
    /// </summary>
    [NonSerialized]
    public bool mForzarActualizacion;
    [SerializeField]
    string mFechaSerializado;

    #region GETTERS_Y_SETTERS
    /// <summary>
    /// Contructor de un elemento.
    /// </summary>
    /// <param name="nombre">Nombre del elemento.</param>
    /// <param name="descripcion">Desicripción del objeto del elemento.</param>
    /// <param name="imagen">Imagen del elemento.</param>
    /// <param name="cantidad">Cantidad que hay actualmente de esta elemento.</param>
    /// <param name="porSegundo">Dinero que se produce por segundo.</param>
    /// <param name="bote">Dinero acumulado del objeto.</param>
    /// <param name="boteMax">Dinero máximo que puede acumular el objeto.</param>
    /// <param name="dineroDesbloqueo">Dinero necesario para desbloquear el siguiente elemento.</param>
    /// <param name="desbloqueado">Estado de blqueo del elemento, false: bloqueado, true: desbloqueado.</param>
    /// <param name="precio">Precio por unidad del objeto.</param>
    public Elemento(int id, string nombre, string descripcion, string imagen, UInt64 cantidad, UInt64 porSegundo, UInt64 bote, UInt64 boteMax, UInt64 dineroDesbloqueo, bool desbloqueado, UInt64 precio)
    {
        this.mId = id;
        this.mNombre = nombre;
        this.mCantidad = cantidad;
        this.mPorSegundoInicial = porSegundo;
        this.mBote = bote;
        this.mMaxBoteInicial = boteMax;
        this.mDesbloqueoEsteNivel = dineroDesbloqueo;
        this.mDescripcion = descripcion;
        this.mImagen = imagen;
        // Output starts as units times the base rate, e.g. 3 units at 2 per second give 6.
        // Recalcular later replaces it with the level- and upgrade-based formula.
        this.mActualPorSegundo = this.mCantidad * this.mPorSegundoInicial;
        this.mActualMaxBote = this.mMaxBoteInicial;
        this.mActualPrecio = precio;
        this.mBonificadorAutorecolectado = false;
        this.mDesbloqueado = desbloqueado;
        this.mPrecio = precio;
        this.mGameManager = GameManager.sInstance;
        this.mForzarActualizacion = false;
        this.mIsUltimoAntesDesbloquear = false;
        this.mCantidadDineroNecesarioAntesDesbloquear = 0;
    }

    public Elemento(int id, string nombre, string descripcion, string imagen, UInt64 porSegundo)
    {
        this.mId = id;
        this.mNombre = nombre;
        this.mCantidad = 0;
        this.mPorSegundoInicial = porSegundo;
        this.mBote = 0;
        // The pot cap starts at 25 seconds of base output, e.g. 100 for 4 per second.
        this.mMaxBoteInicial = 25 * porSegundo;

        // The base price is p² + 40p rounded up to a multiple of 10: 1 per second gives 41, then
        // 50; 5 per second gives 225, then 230.
        this.mActualPrecio = RedondearBase10((UInt64)((porSegundo * 10) + Math.Pow(porSegundo, 2) + (porSegundo * 30)));

        // Unlock thresholds grow in bands of the base rate: 1 gives 5; 5 gives 25 × 30 = 750; 10
        // gives 60 × 70 + 1000 = 5200.
        if (porSegundo == 1)
        {
            this.mDesbloqueoEsteNivel = 5;
        }
        else if (porSegundo < 10)
        {
            this.mDesbloqueoEsteNivel =  (20 + porSegundo) * (5 * (porSegundo+1));
        }
        else if (porSegundo < 25)
        {
            this.mDesbloqueoEsteNivel = (50 + porSegundo) * (7 * porSegundo) + porSegundo * 100;
        }
        else if (porSegundo < 49)
        {
            this.mDesbloqueoEsteNivel = (60 + porSegundo) * (11 * porSegundo) + porSegundo * 1000;
        }
        else if (porSegundo < 149)
        {
            this.mDesbloqueoEsteNivel = (70 + porSegundo) * (25 * porSegundo) + porSegundo * 5000;
        }
        else if (porSegundo < 251)
        {
            this.mDesbloqueoEsteNivel = (80 + porSegundo) * (35 * porSegundo) + porSegundo * 10000;
        }
        else if (porSegundo < 1000)
        {
            this.mDesbloqueoEsteNivel = (90 + porSegundo) * (55 * porSegundo) + porSegundo * 30000;
        }
        else if (porSegundo < 4001)
        {
            this.mDesbloqueoEsteNivel = (100 + porSegundo) * (125 * porSegundo) + porSegundo * 50000;
        }
        else
        {
            this.mDesbloqueoEsteNivel = (200 + porSegundo) * (250 * porSegundo) + porSegundo * 100000;
        }

        this.mDescripcion = descripcion;
        this.mImagen = imagen;
        this.mActualPorSegundo = this.mCantidad * this.mPorSegundoInicial;
        this.mActualMaxBote = this.mMaxBoteInicial;
        this.mBonificadorAutorecolectado = false;
        // Elements built this way start locked, with no units and an empty pot, so their output
        // stays 0 until a purchase and recalculation.
        this.mDesbloqueado = false;
        this.mPrecio = this.mActualPrecio;
        this.mGameManager = GameManager.sInstance;
        this.mForzarActualizacion = false;
        this.mIsUltimoAntesDesbloquear = false;
        this.mCantidadDineroNecesarioAntesDesbloquear = 0;
    }

    public Int32 GetId()
    {
        return this.mId;
    }

    public String GetNombre()
    {
        return this.mNombre;
    }

    public String GetDescripcion()
    {
        return this.mDescripcion;
    }

    public String GetImagen()
    {
        return this.mImagen;
    }

    public UInt64 GetActualPrecio()
    {
        return this.mActualPrecio;
    }

    public UInt64 GetCantidad()
    {
        return this.mCantidad;
    }

    public Boolean IsDesbloqueado()
    {
        return this.mDesbloqueado;
    }

    public UInt64 GetActualBote()
    {
        return this.mBote;
    }

    public void SetActualBote(UInt64 bote)
    {
        this.mBote = bote;
    }

    public UInt64 GetMaxActualBote()
    {
        return mActualMaxBote;
    }

    public UInt64 GetPorSegundo()
    {
        return this.mActualPorSegundo;
    }

    public Boolean IsForzarActualizacion()
    {
        return this.mForzarActualizacion;
    }

    public void setGameManager()
    {
        this.mGameManager = GameManager.sInstance;
    }

    #endregion GETTERS_Y_SETTERS

    public void SetForzarActualizacion(Boolean estado)
    {
        this.mForzarActualizacion = estado;
    }

    public UInt64 OnUpdatePorSegundo()
    {
        if (!this.mDesbloqueado)
        {
            if (this.mIsUltimoAntesDesbloquear)
            {
                // A zero difference is taken as reaching the threshold.
                this.mCantidadDineroNecesarioAntesDesbloquear = GameManager.GetBanco().DiferenciaCantidadConBoteAcumulado(mDesbloqueoEsteNivel);

                if (this.mCantidadDineroNecesarioAntesDesbloquear == 0)
                {
                    this.mDesbloqueado = true;
                    this.mForzarActualizacion = true;
                    this.mIsUltimoAntesDesbloquear = false;

                    // The bounds and null checks let the last element unlock without a following
                    // entry to flag.
                    if (GameManager.GetBanco().mElementos.Count > this.mId + 1 && GameManager.GetBanco().mElementos[this.mId + 1] != null)
                    {
                        GameManager.GetBanco().mElementos[this.mId + 1].mIsUltimoAntesDesbloquear = true;
                    }
                }
            }
            // Locked elements produce nothing.
            return 0;
        }
        else
        {
            if (!mBonificadorAutorecolectado)
            {
                // Without auto-collect, the tick stays in the pot, clipped to the cap, and nothing
                // is returned. For example, pot 95, rate 10 and cap 100 give a pot of 100.
                if ((this.mBote + this.mActualPorSegundo) <= mActualMaxBote)
                {
                    this.mBote = this.mBote + this.mActualPorSegundo;
                }
                else
                {
                    this.mBote = mActualMaxBote;
                }

                return 0;
            }
            else
            {
                // With auto-collect, the tick plus any pot left from before is returned for the
                // caller to credit, and the pot is emptied. The cap does not apply in this case.
                UInt64 cantidadAAnadir = this.mActualPorSegundo;

                if (this.mBote > 0)
                {
                    cantidadAAnadir = cantidadAAnadir + this.mBote;
                    this.mBote = 0;
                }

                return cantidadAAnadir;
            }
        }
    }

    public void OnUpdateCada10Segundos()
    {
        // Checks every locked element, flagged or not, so an element can unlock here even if the
        // per-second check never reached it. The threshold is passed as text.
        if (!this.mDesbloqueado && GameManager.GetBanco().EsBoteAcumuladoMayorQueCantidad(mDesbloqueoEsteNivel.ToString()))
        {
            this.mDesbloqueado = true;
            this.mForzarActualizacion = true;
            this.mIsUltimoAntesDesbloquear = false;
            this.mCantidadDineroNecesarioAntesDesbloquear = 0;

            if (GameManager.GetBanco().mElementos.Count > this.mId + 1 && GameManager.GetBanco().mElementos[this.mId + 1] != null)
            {
                GameManager.GetBanco().mElementos[this.mId + 1].mIsUltimoAntesDesbloquear = true;
            }
        }
    }

    public void Recalcular(UInt64 nivelPj, ResMellora mellora, ResMelloraTemporal melloraTemporal)
    {
        // Permanent and temporary multipliers add together, e.g. 1.0 and 0.5 give 1.5.
        double multiplicadorSegundo = mellora.mSegundo + melloraTemporal.mSegundo;
        double multiplicadorAlmacen = mellora.mMaxAlmacen + melloraTemporal.mMaxAlmacen;
        this.mBonificadorAutorecolectado = melloraTemporal.mAutoRecoleccion;

        if (GameManager.GetBanco() != null)
        {
            // The price changes only when a bank exists. With no units it is the base price;
            // otherwise it is base × 1.18^units rounded up to 10, e.g. 50 with 2 units gives
            // 69.62, cut to 69, then 70.
            if (mCantidad == 0)
            {
                mActualPrecio = mPrecio;
            }
            else
            {
                //precio * (1.18 ^ cantidadElemento)
                mActualPrecio = RedondearBase10((UInt64)(mPrecio * Math.Pow(1.18, mCantidad)));
            }
        }

        //Calcudar por segundo basado en cantidad y nivelPj
        if (mCantidad > 0)
        {
            // Output is the base rate plus half of units × base × level × multiplier, truncated.
            // For example, base 1, 2 units, level 1 and multiplier 1 give 1 + 1 = 2.
            mActualPorSegundo = (UInt64)(mPorSegundoInicial + (float)(mCantidad * mPorSegundoInicial * nivelPj) *0.5f * multiplicadorSegundo);
        }
        else
        {
            mActualPorSegundo = 0;
        }

        // An element with base rate 1 and one unit keeps its initial cap. Otherwise the cap grows
        // in bands of the unit count.
        if (mPorSegundoInicial > 1 || mCantidad > 1)
        {
            //Calcular MAX BOTE
            if (mCantidad < 10)
            {
                // Example for fewer than 10 units, with initial cap 25, 2 units and multiplier 1:
                // 25·2·1·2 = 100, plus 25, plus 25, gives 150.
                mActualMaxBote = RedondearBase10((UInt64)(mMaxBoteInicial * mCantidad * multiplicadorAlmacen * 2) + mMaxBoteInicial + (mMaxBoteInicial * (mCantidad - 1)));
            }
            else if (mCantidad < 20)
            {
                // From 10 units up, the multiplied term uses factor 8, 30 or 60 by band, plus the
                // initial cap, plus units × cap × multiplier.
                mActualMaxBote = RedondearBase10((UInt64)(mMaxBoteInicial * mCantidad * multiplicadorAlmacen * 8 + mMaxBoteInicial + mMaxBoteInicial * mCantidad * multiplicadorAlmacen));
            }
            else if (mCantidad < 40)
            {
                mActualMaxBote = RedondearBase10((UInt64)(mMaxBoteInicial * mCantidad * multiplicadorAlmacen * 30 + mMaxBoteInicial + mMaxBoteInicial * mCantidad * multiplicadorAlmacen));
            }
            else
            {
                mActualMaxBote = RedondearBase10((UInt64)(mMaxBoteInicial * mCantidad * multiplicadorAlmacen * 60 + mMaxBoteInicial + mMaxBoteInicial * mCantidad * multiplicadorAlmacen));
            }
        }
        else if (mCantidad > 0)
        {
            mActualMaxBote = this.mMaxBoteInicial;
        }
        else
        {
            mActualMaxBote = 0;
        }
    }

    /// <summary>
    /// The elapsed time is halved before use: 100 seconds away at 2 per second adds 50 × 2 = 100 to
    /// the pot. Auto-collect is not applied here.
    /// </summary>
    public void calcularProduccionCerrada(DateTime fechaSerializacion)
    {
        //Calcular produccion desde serializado (Fecha a tiempo actual)
        UInt64 tiempoTranscurridoDesdeSerializado = (UInt64)((DateTime.Now.Subtract(fechaSerializacion)).TotalSeconds / 2);
        // The pot stops at its cap, as it does each second while the game runs.
        mBote = Math.Min(mBote + (this.mActualPorSegundo * tiempoTranscurridoDesdeSerializado), mActualMaxBote);
    }

    public void Recolectar(ParticleSystem p)
    {
        // Moves the whole pot to the bank and empties it. With no bank, nothing happens and the
        // pot is kept.
        if (GameManager.GetBanco() != null)
        {
            GameManager.GetBanco().AddDinero(this.mBote);
            this.mBote = 0;
            mGameManager.EmitirBilletes(p);
        }
    }

    public String DesbloqueableEn()
    {
        return String.Empty;
    }

    public Boolean OnClickElementoAnadir()
    {
        // The short-circuit order matters: money is subtracted only for an unlocked element with
        // enough funds, and the unit count rises only if the subtraction succeeds.
        if (this.mDesbloqueado && GameManager.GetBanco().GetDineroBanco() >= this.mActualPrecio && GameManager.GetBanco().RestarDinero(this.mActualPrecio))
        {
            this.mCantidad++;
            // The bank is asked to recalculate after the count changes; this element's price is
            // not updated here.
            GameManager.GetBanco().Recalcular();
            return true;
        }
        else
        {
            return false;
        }
    }

    public override string ToString()
    {
        return "Nombre: " + this.mNombre + " \nDescripcion: " + this.mDescripcion + " \nPor segundo inicial: " + this.mPorSegundoInicial + " \nPrecio Actual: " + this.mActualPrecio + " \nDesbloqueo Nivel: " + this.mDesbloqueoEsteNivel;
    }

    private UInt64 RedondearBase10(UInt64 precio)
    {
        // Rounds up to the next multiple of 10 by counting: 41 becomes 50, and 70 stays 70.
        while(precio % 10 != 0)
        {
            precio++;
        }

        return precio;
    }

    private UInt64 RedondearBase5(UInt64 precio)
    {
        // Rounds up to a multiple of 5 the same way: 42 becomes 45.
        while (precio % 5 != 0)
        {
            precio++;
        }

        return precio;
    }
}
