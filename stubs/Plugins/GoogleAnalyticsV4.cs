// Stand-in del plug-in de analítica GoogleAnalyticsV4 (servicio no reconstruido): cada hit se
// escribe en el log.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession()
    {
        Debug.Log("Analytics: StartSession");
    }

    public void StopSession()
    {
        Debug.Log("Analytics: StopSession");
    }

    public void LogScreen(string pantalla)
    {
        Debug.Log("Analytics: LogScreen " + pantalla);
    }

    public void LogEvent(EventHitBuilder evento)
    {
        Debug.Log("Analytics: LogEvent " + evento);
    }
}

public class EventHitBuilder
{
    private List<string> mCampos = new List<string>();

    public EventHitBuilder SetEventCategory(string categoria)
    {
        mCampos.Add("category=" + categoria);
        return this;
    }

    public EventHitBuilder SetEventAction(string accion)
    {
        mCampos.Add("action=" + accion);
        return this;
    }

    public EventHitBuilder SetEventLabel(string etiqueta)
    {
        mCampos.Add("label=" + etiqueta);
        return this;
    }

    public override string ToString()
    {
        return string.Join(" ", mCampos);
    }
}
