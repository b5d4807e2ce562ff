// Stand-in headless del motor Unity (no es Unity): UnityEngine.Events, los controles de
// UnityEngine.UI que usan los scripts y el servicio de anuncios de Unity (no reconstruido).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> mOyentes = new List<UnityAction>();

        public void AddListener(UnityAction accion)
        {
            mOyentes.Add(accion);
        }

        public void RemoveAllListeners()
        {
            mOyentes.Clear();
        }

        /// <summary>
        /// Sobre una copia de la lista, como Unity: un oyente puede cambiarla sin afectar a esta llamada.
        /// </summary>
        public void Invoke()
        {
            foreach (UnityAction accion in mOyentes.ToArray())
            {
                accion();
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public float mAlfa = 1f;

        public void CrossFadeAlpha(float alfa, float duracion, bool ignorarEscalaTiempo)
        {
            mAlfa = alfa;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        private Image mImagen;

        public Image image
        {
            get { return mImagen ?? GetComponent<Image>(); }
            set { mImagen = value; }
        }
    }

    public class Button : Selectable
    {
        [NoCopiar] private UnityEvent mOnClick = new UnityEvent();

        public UnityEvent onClick
        {
            get { return mOnClick; }
        }
    }

    public class Slider : Selectable
    {
        public float minValue;
        public float maxValue = 1f;
        private float mValor;

        public float value
        {
            get { return mValor; }
            set { mValor = Math.Min(Math.Max(value, minValue), maxValue); }
        }
    }

    public class Scrollbar : Selectable
    {
        public float value;
    }

    public class ScrollRect : MonoBehaviour { }

    public class InputField : Selectable
    {
        public string text = string.Empty;
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>
    /// Servicio de anuncios (no reconstruido): el vídeo "termina" con el resultado que fijan el
    /// Host o un test (Finished mientras no se fije).
    /// </summary>
    public static class Advertisement
    {
        public static ShowResult mResultado = ShowResult.Finished;
        // Sin iniciar no hay vídeo listo; un test lo pone a false para ver la app sin vídeos.
        public static bool mIniciado;

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string idJuego, bool modoPrueba)
        {
            mIniciado = true;
        }

        public static bool IsReady()
        {
            return mIniciado;
        }

        public static void Show(string lugar, ShowOptions opciones)
        {
            Debug.Log("Anuncio: " + mResultado);
            if (opciones != null && opciones.resultCallback != null)
            {
                opciones.resultCallback(mResultado);
            }
        }
    }
}
