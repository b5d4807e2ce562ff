/*
 * A serializable record of extra save data: the sound setting, per-minigame tutorial flags and
 * records, purchase and reward flags, a count of minigames played and a stored next time.
 * SetAddDateTime pushes that time forward by a delay that grows with minigames played.
 * IntegerDateTimeSubtract reports the seconds remaining until that time.
 */
using System;

[Serializable]
public class SaveDatosExtra
{

    public Boolean mPrimeraVezTutoMinijuegos = true;

    public Boolean mSonido;

    public Boolean mTutorialMinijuego1;
    public Boolean mTutorialMinijuego2;
    public Boolean mTutorialMinijuego3;
    public Boolean mTutorialMinijuego4;
    public Boolean mTutorialMinijuego5;
    public Boolean mTutorialMinijuego6;

    public Int32 mRecordMinijuego1;
    public Int32 mRecordMinijuego2;
    public Int32 mRecordMinijuego3;
    public Int32 mRecordMinijuego4;
    public Int32 mRecordMinijuego5;
    public Int32 mRecordMinijuego6;

    public DateTime mDateTimeNext;
    public Int32 mNumMinijuegosJuegados;
    public Boolean mHellComprado;

    public Boolean mTutorialHellVisto;

    public Boolean mDescargadoSoccer;
    public Boolean mRecompensaSoccer;
    public Boolean mDescargadoLotb;
    public Boolean mRecompensaLotb;



    public SaveDatosExtra()
    {
        this.mSonido = true;
        // Starting at now means a fresh save reports no time remaining.
        this.mDateTimeNext = DateTime.Now;
        this.mNumMinijuegosJuegados = 0;
    }

    /// <summary>
    /// With popup true, the time resets to now. Otherwise, after more than five minigames, it
    /// becomes now plus 20 seconds per minigame, capped at 600 seconds from 30 on: 10 played gives
    /// 200 s and 40 gives 600 s. With five or fewer, nothing changes.
    /// </summary>
    public void SetAddDateTime(Boolean popup)
    {
        if (popup)
        {
            this.mDateTimeNext = DateTime.Now;
        }
        else
        {
            if (this.mNumMinijuegosJuegados > 5)
            {
                Int32 cantidad = 600;
                if (this.mNumMinijuegosJuegados < 30)
                {
                    cantidad = this.mNumMinijuegosJuegados * 20;
                }
                this.mDateTimeNext = DateTime.Now.AddSeconds(cantidad);
            }
        }
    }

    public Double IntegerDateTimeSubtract()
    {
        // Returns fractional seconds: positive while the stored time lies ahead, and negative once
        // it has passed.
        return this.mDateTimeNext.Subtract(DateTime.Now).TotalSeconds;
    }
}
