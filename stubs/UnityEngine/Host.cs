// Stand-in headless del motor Unity (no es Unity): el Host hace de reproductor. Arranca una escena,
// corre frames de tiempo simulado y convierte órdenes en toques, teclas y mensajes de aplicación.
// Lo usan examples/Play y los tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public static IList<string> Errores
        {
            get { return Motor.sErrores; }
        }

        public static ShowResult ResultadoAnuncio
        {
            get { return Advertisement.mResultado; }
            set { Advertisement.mResultado = value; }
        }

        /// <summary>
        /// Vacía el motor y carga la escena en el primer frame.
        /// </summary>
        public static void Iniciar(string escena)
        {
            Motor.Reiniciar();
            Advertisement.mResultado = ShowResult.Finished;
            Motor.sEscenaPendiente = escena;
            Frame();
        }

        public static void Frame()
        {
            Motor.Frame();
        }

        public static void Correr(float segundos)
        {
            int frames = (int)Math.Round(segundos / Motor.sDelta);
            for (int i = 0; i < frames; i++)
            {
                Motor.Frame();
            }
        }

        /// <summary>
        /// Un objeto de la escena por nombre (o "Padre/Hijo"), activo o no.
        /// </summary>
        public static GameObject Buscar(string nombre, int n = 1)
        {
            return Motor.Recorrer(false).Where(g => Encaja(g, nombre)).Skip(n - 1).FirstOrDefault();
        }

        private static bool Encaja(GameObject g, string nombre)
        {
            string[] partes = nombre.Split('/');
            Transform t = g.transform;
            for (int i = partes.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != partes[i])
                {
                    return false;
                }
                t = t.parent;
            }
            return true;
        }

        /// <summary>
        /// Toca el n-ésimo botón activo con ese nombre. El toque llega a onClick solo si el botón
        /// está activo en la jerarquía, habilitado e interactivo. Luego corre un frame.
        /// </summary>
        public static bool Tocar(string nombre, int n = 1)
        {
            Button boton = Motor.Recorrer(true).Where(g => Encaja(g, nombre)).Select(g => g.GetComponent<Button>()).Where(b => b != null).Skip(n - 1).FirstOrDefault();
            bool tocado = boton != null && boton.isActiveAndEnabled && boton.interactable;
            if (tocado)
            {
                try
                {
                    boton.onClick.Invoke();
                }
                catch (Exception e)
                {
                    Motor.Error(e);
                }
            }
            Frame();
            return tocado;
        }

        public static void TocarPantalla()
        {
            Input.sToque = true;
            Frame();
        }

        public static void PulsarTecla(KeyCode tecla)
        {
            Input.sTecla = tecla;
            Frame();
        }

        public static bool Escribir(string nombre, string texto)
        {
            InputField campo = Motor.Recorrer(true).Where(g => Encaja(g, nombre)).Select(g => g.GetComponent<InputField>()).FirstOrDefault(c => c != null);
            if (campo != null)
            {
                campo.text = texto;
            }
            Frame();
            return campo != null;
        }

        /// <summary>
        /// Activa un objeto inactivo de la escena.
        /// </summary>
        public static bool Abrir(string nombre)
        {
            GameObject g = Buscar(nombre);
            if (g != null)
            {
                g.SetActive(true);
            }
            Frame();
            return g != null;
        }

        /// <summary>
        /// Llama a un método público de un componente del objeto, como un evento cableado en la escena.
        /// </summary>
        public static bool Llamar(string nombre, string metodo)
        {
            GameObject g = Buscar(nombre);
            bool llamado = false;
            if (g != null)
            {
                foreach (Component c in g.mComponentes.ToList())
                {
                    MethodInfo m = c.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
                    if (m != null && !llamado)
                    {
                        llamado = true;
                        Motor.Llamar(c, m);
                    }
                }
            }
            Frame();
            return llamado;
        }

        public static void Salir()
        {
            Motor.EnviarATodos("OnApplicationQuit");
        }

        public static void Pausar()
        {
            Motor.EnviarATodos("OnApplicationPause", true);
            Motor.EnviarATodos("OnApplicationFocus", false);
            Frame();
        }

        public static void Reanudar()
        {
            Motor.EnviarATodos("OnApplicationPause", false);
            Motor.EnviarATodos("OnApplicationFocus", true);
            Frame();
        }

        /// <summary>
        /// Lo que muestra la pantalla (o un objeto): textos activos con su texto y botones con su
        /// estado, en orden de jerarquía.
        /// </summary>
        public static List<string> Pantalla(string raiz = null)
        {
            List<string> lineas = new List<string>();
            IEnumerable<GameObject> objetos = raiz == null ? Motor.Recorrer(true) : Motor.Recorrer(Buscar(raiz), true);
            foreach (GameObject g in objetos)
            {
                if (!g.activeInHierarchy)
                {
                    continue;
                }
                int nivel = 0;
                for (Transform t = g.transform.parent; t != null; t = t.parent)
                {
                    nivel++;
                }
                string sangria = new string(' ', 2 * nivel);
                Button boton = g.GetComponent<Button>();
                Text texto = g.GetComponent<Text>();
                InputField campo = g.GetComponent<InputField>();
                Slider barra = g.GetComponent<Slider>();
                if (boton != null)
                {
                    Text etiqueta = g.GetComponentInChildren<Text>();
                    string estado = boton.enabled && boton.interactable ? string.Empty : " (off)";
                    lineas.Add(sangria + "[" + g.name + "] " + (etiqueta != null ? etiqueta.text : string.Empty) + estado);
                }
                else if (campo != null)
                {
                    lineas.Add(sangria + g.name + ": «" + campo.text + "»");
                }
                else if (barra != null)
                {
                    lineas.Add(sangria + g.name + ": " + barra.value + "/" + barra.maxValue);
                }
                else if (texto != null && texto.enabled && texto.text.Length > 0 && (g.transform.parent == null || g.transform.parent.GetComponent<Button>() == null))
                {
                    lineas.Add(sangria + g.name + ": " + texto.text);
                }
            }
            return lineas;
        }

        /// <summary>
        /// Crea objetos como asset (prefab): fuera de la escena y sin mensajes.
        /// </summary>
        public static T ComoAsset<T>(Func<T> crear)
        {
            bool modo = Motor.sModoAsset;
            Motor.sModoAsset = true;
            try
            {
                return crear();
            }
            finally
            {
                Motor.sModoAsset = modo;
            }
        }
    }
}
