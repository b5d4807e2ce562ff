// Stand-in headless del motor Unity (no es Unity): el bucle de frames, los mensajes por reflexión,
// corrutinas, Invoke, Instantiate, Destroy y la carga de escenas.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour mDueno;
        internal IEnumerator mRutina;
        internal object mEspera;
        internal long mFrameYield;
        internal double mHasta;
        internal bool mFin;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float mSegundos;

        public WaitForSeconds(float segundos)
        {
            mSegundos = segundos;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    internal class Invocacion
    {
        internal MonoBehaviour mDueno;
        internal string mMetodo;
        internal double mHasta;
        internal float mPeriodo;

        internal Invocacion(MonoBehaviour dueno, string metodo, double hasta, float periodo)
        {
            mDueno = dueno;
            mMetodo = metodo;
            mHasta = hasta;
            mPeriodo = periodo;
        }
    }

    internal static class Motor
    {
        internal static long sContador;
        internal static bool sModoAsset;
        internal static List<GameObject> sRaices = new List<GameObject>();
        internal static List<MonoBehaviour> sAwakeDiferido;
        internal static List<MonoBehaviour> sStartPendiente = new List<MonoBehaviour>();
        internal static List<MonoBehaviour> sConUpdate = new List<MonoBehaviour>();
        internal static List<Coroutine> sCorrutinas = new List<Coroutine>();
        internal static List<Invocacion> sInvocaciones = new List<Invocacion>();
        internal static List<Object> sDestruir = new List<Object>();
        internal static Dictionary<string, Action> sEscenas = new Dictionary<string, Action>();
        internal static string sEscenaActiva = string.Empty;
        internal static string sEscenaPendiente;
        internal static AsyncOperation sCargaPendiente;
        internal static double sTiempo;
        /// <summary>
        /// Every frame advances time by a fixed 1/30 s. In Unity, Time.deltaTime follows the real
        /// frame duration.
        /// </summary>
        internal static float sDelta = 1f / 30f;
        internal static long sFrame;
        internal static List<string> sErrores = new List<string>();

        private static Dictionary<(Type, string), MethodInfo> sMetodos = new Dictionary<(Type, string), MethodInfo>();

        internal static void Reiniciar()
        {
            foreach (GameObject g in sRaices.ToList())
            {
                DestruirAhora(g);
            }
            sRaices.Clear();
            sStartPendiente.Clear();
            sConUpdate.Clear();
            sCorrutinas.Clear();
            sInvocaciones.Clear();
            sDestruir.Clear();
            sEscenaActiva = string.Empty;
            sEscenaPendiente = null;
            sCargaPendiente = null;
            sTiempo = 0;
            sFrame = 0;
            sErrores.Clear();
            Animator.sAnimadores.Clear();
            Fisica.sContactos.Clear();
            Fisica.sCajas.Clear();
        }

        // Busca un mensaje (privado o de una clase base) por nombre y tipos de parámetros.
        internal static MethodInfo Metodo(Type tipo, string nombre, params Type[] parametros)
        {
            if (sMetodos.TryGetValue((tipo, nombre + parametros.Length), out MethodInfo m))
            {
                return m;
            }
            for (Type t = tipo; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parametros, null);
                if (m != null)
                {
                    break;
                }
            }
            sMetodos[(tipo, nombre + parametros.Length)] = m;
            return m;
        }

        internal static void Llamar(Object dueno, MethodInfo metodo, params object[] argumentos)
        {
            try
            {
                metodo.Invoke(dueno, argumentos);
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException);
            }
        }

        internal static void Error(Exception e)
        {
            sErrores.Add(e.ToString());
            Console.Error.WriteLine("Excepción: " + e);
        }

        internal static bool Enviar(MonoBehaviour b, string mensaje, params object[] argumentos)
        {
            // A method is found only if its parameters match the arguments. So an
            // OnCollisionEnter2D or OnTriggerEnter2D declared without a parameter receives nothing
            // here, while Unity also calls message methods that omit the argument.
            MethodInfo m = Metodo(b.GetType(), mensaje, argumentos.Select(a => a.GetType()).ToArray());
            if (m != null)
            {
                Llamar(b, m, argumentos);
            }
            return m != null;
        }

        internal static void AlCrearComponente(Component c)
        {
            if (c is MonoBehaviour b && !c.gameObject.mEsAsset)
            {
                sStartPendiente.Add(b);
                if (Metodo(b.GetType(), "Update") != null)
                {
                    sConUpdate.Add(b);
                }
                if (c.gameObject.activeInHierarchy)
                {
                    Despertar(b);
                }
            }
            if (c is Animator a && !c.gameObject.mEsAsset)
            {
                Animator.sAnimadores.Add(a);
            }
            if (c is BoxCollider2D caja && !c.gameObject.mEsAsset)
            {
                Fisica.sCajas.Add(caja);
            }
        }

        private static void Despertar(MonoBehaviour b)
        {
            if (b.mAwakeHecho)
            {
                return;
            }
            if (sAwakeDiferido != null)
            {
                sAwakeDiferido.Add(b);
                return;
            }
            b.mAwakeHecho = true;
            Enviar(b, "Awake");
        }

        internal static void AlActivar(GameObject g)
        {
            foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>())
            {
                Despertar(b);
            }
        }

        // Las corrutinas de un objeto paran al desactivarlo, como en Unity.
        internal static void AlDesactivar(GameObject g)
        {
            foreach (Coroutine c in sCorrutinas)
            {
                for (Transform t = c.mDueno.transform; t != null; t = t.mPadre)
                {
                    if (t.gameObject == g)
                    {
                        c.mFin = true;
                    }
                }
            }
        }

        // Ejecuta la construcción y llama a Awake al final, con los campos ya cableados.
        internal static void ConAwakeDiferido(Action construir)
        {
            List<MonoBehaviour> anterior = sAwakeDiferido;
            sAwakeDiferido = new List<MonoBehaviour>();
            List<MonoBehaviour> pendientes = sAwakeDiferido;
            try
            {
                construir();
            }
            finally
            {
                sAwakeDiferido = anterior;
            }
            foreach (MonoBehaviour b in pendientes)
            {
                if (b.gameObject.activeInHierarchy)
                {
                    Despertar(b);
                }
            }
        }

        internal static GameObject Buscar(Func<GameObject, bool> condicion)
        {
            foreach (GameObject g in Recorrer(true))
            {
                if (condicion(g))
                {
                    return g;
                }
            }
            return null;
        }

        /// <summary>
        /// Los objetos de la escena en orden de jerarquía (en profundidad).
        /// </summary>
        internal static IEnumerable<GameObject> Recorrer(bool soloActivos)
        {
            foreach (GameObject raiz in sRaices.ToList())
            {
                foreach (GameObject g in Recorrer(raiz, soloActivos))
                {
                    yield return g;
                }
            }
        }

        internal static IEnumerable<GameObject> Recorrer(GameObject g, bool soloActivos)
        {
            if (g.mDestruido || (soloActivos && !g.mActivo))
            {
                yield break;
            }
            yield return g;
            foreach (Transform hijo in g.transform.mHijos.ToList())
            {
                foreach (GameObject h in Recorrer(hijo.gameObject, soloActivos))
                {
                    yield return h;
                }
            }
        }

        internal static Coroutine IniciarCorrutina(MonoBehaviour dueno, IEnumerator rutina)
        {
            if (!dueno.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + dueno.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.mDueno = dueno;
            c.mRutina = rutina;
            sCorrutinas.Add(c);
            Avanzar(c);
            return c;
        }

        private static void Avanzar(Coroutine c)
        {
            try
            {
                if (!c.mRutina.MoveNext())
                {
                    c.mFin = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Error(e);
                c.mFin = true;
                return;
            }
            c.mEspera = c.mRutina.Current;
            c.mFrameYield = sFrame;
            if (c.mEspera is WaitForSeconds w)
            {
                c.mHasta = sTiempo + w.mSegundos;
            }
        }

        private static bool Lista(Coroutine c)
        {
            if (c.mFin)
            {
                return false;
            }
            switch (c.mEspera)
            {
                case WaitForSeconds w:
                    return sTiempo >= c.mHasta - 1e-6;
                case WaitForEndOfFrame f:
                    return false;
                case AsyncOperation a:
                    return a.isDone;
                case Coroutine otra:
                    return otra.mFin;
                default:
                    // Anything else that is yielded, including null and a nested IEnumerator,
                    // resumes on the next frame. Unity runs a yielded IEnumerator as a nested
                    // coroutine and waits for it to end.
                    return sFrame > c.mFrameYield;
            }
        }

        internal static void Frame()
        {
            if (sEscenaPendiente != null)
            {
                CargarEscenaAhora();
            }
            sTiempo += sDelta;
            sFrame++;

            // Start, en orden de creación, de lo activo que aún no empezó
            List<MonoBehaviour> pendientes = sStartPendiente.ToList();
            sStartPendiente.Clear();
            foreach (MonoBehaviour b in pendientes)
            {
                if (b.mDestruido)
                {
                    continue;
                }
                if (!b.isActiveAndEnabled)
                {
                    sStartPendiente.Add(b);
                    continue;
                }
                b.mStartHecho = true;
                Enviar(b, "Start");
            }

            // Physics advances here once per frame by the frame delta, before Update. This loop
            // sends no FixedUpdate, unlike Unity, which steps physics on its own fixed timestep.
            Fisica.Paso(sDelta);
            foreach (Animator a in Animator.sAnimadores.ToList())
            {
                a.Mover(sDelta);
            }

            foreach (MonoBehaviour b in sConUpdate.ToList())
            {
                if (!b.mDestruido && b.mStartHecho && b.isActiveAndEnabled)
                {
                    Enviar(b, "Update");
                }
            }

            foreach (Coroutine c in sCorrutinas.ToList())
            {
                if (!c.mFin && (c.mDueno.mDestruido || !c.mDueno.gameObject.activeInHierarchy))
                {
                    c.mFin = true;
                }
                if (Lista(c))
                {
                    Avanzar(c);
                }
            }
            foreach (Invocacion i in sInvocaciones.OrderBy(i => i.mHasta).ToList())
            {
                if (i.mDueno.mDestruido)
                {
                    sInvocaciones.Remove(i);
                }
                else if (sTiempo >= i.mHasta - 1e-6 && sInvocaciones.Contains(i))
                {
                    if (i.mPeriodo < 0)
                    {
                        sInvocaciones.Remove(i);
                    }
                    else
                    {
                        i.mHasta += i.mPeriodo;
                    }
                    MethodInfo m = Metodo(i.mDueno.GetType(), i.mMetodo);
                    if (m != null)
                    {
                        Llamar(i.mDueno, m);
                    }
                }
            }
            foreach (Coroutine c in sCorrutinas.ToList())
            {
                if (!c.mFin && c.mEspera is WaitForEndOfFrame)
                {
                    Avanzar(c);
                }
            }
            sCorrutinas.RemoveAll(c => c.mFin);

            foreach (Object o in sDestruir.ToList())
            {
                DestruirAhora(o);
            }
            sDestruir.Clear();
            Input.Limpiar();
        }

        internal static void DestruirAhora(Object o)
        {
            if (o.mDestruido)
            {
                return;
            }
            if (o is GameObject g)
            {
                foreach (Transform hijo in g.transform.mHijos.ToList())
                {
                    DestruirAhora(hijo.gameObject);
                }
                foreach (Component c in g.mComponentes)
                {
                    c.mDestruido = true;
                }
                if (g.transform.mPadre != null)
                {
                    g.transform.mPadre.mHijos.Remove(g.transform);
                }
                else
                {
                    sRaices.Remove(g);
                }
            }
            else if (o is Component c)
            {
                c.gameObject.mComponentes.Remove(c);
            }
            o.mDestruido = true;
        }

        internal static void CargarEscenaAhora()
        {
            string nombre = sEscenaPendiente;
            sEscenaPendiente = null;
            foreach (GameObject g in sRaices.ToList())
            {
                DestruirAhora(g);
            }
            sCorrutinas.Clear();
            sInvocaciones.Clear();
            sStartPendiente.Clear();
            sConUpdate.Clear();
            sDestruir.Clear();
            Animator.sAnimadores.Clear();
            Fisica.sContactos.Clear();
            Fisica.sCajas.Clear();
            sEscenaActiva = nombre;
            if (!sEscenas.TryGetValue(nombre, out Action construir))
            {
                throw new InvalidOperationException("Scene '" + nombre + "' is not registered");
            }
            ConAwakeDiferido(construir);
            if (sCargaPendiente != null)
            {
                sCargaPendiente.isDone = true;
                sCargaPendiente = null;
            }
        }

        /// <summary>
        /// Copia una jerarquía como la serializa Unity: nombres, etiquetas, estado activo, los campos
        /// públicos y [SerializeField] de los scripts y el estado de los componentes del motor. Las
        /// referencias dentro de la jerarquía apuntan a las copias.
        /// </summary>
        internal static Object Clonar(Object original, Vector3? posicion, Quaternion? rotacion)
        {
            GameObject origen = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> mapa = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copia = null;
            ConAwakeDiferido(() =>
            {
                bool modo = sModoAsset;
                sModoAsset = false;
                try
                {
                    copia = CopiarObjetos(origen, null, mapa);
                }
                finally
                {
                    sModoAsset = modo;
                }
                copia.name = origen.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> par in mapa.ToList())
                {
                    if (par.Key is Component c)
                    {
                        CopiarCampos(c, (Component)par.Value, mapa);
                    }
                }
                if (posicion.HasValue)
                {
                    copia.transform.position = posicion.Value;
                    copia.transform.rotation = rotacion.Value;
                }
                foreach (KeyValuePair<Object, Object> par in mapa)
                {
                    if (par.Value is Component c)
                    {
                        AlCrearComponente(c);
                    }
                }
            });
            return original is GameObject ? (Object)copia : mapa[original];
        }

        private static GameObject CopiarObjetos(GameObject g, Transform padre, Dictionary<Object, Object> mapa)
        {
            GameObject copia = new GameObject(g.name);
            copia.tag = g.tag;
            copia.mActivo = g.mActivo;
            mapa[g] = copia;
            mapa[g.transform] = copia.transform;
            foreach (Component c in g.mComponentes)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component nuevo = (Component)Activator.CreateInstance(c.GetType(), true);
                copia.Enlazar(nuevo);
                mapa[c] = nuevo;
            }
            if (padre != null)
            {
                copia.transform.Colgar(padre);
            }
            foreach (Transform hijo in g.transform.mHijos)
            {
                CopiarObjetos(hijo.gameObject, copia.transform, mapa);
            }
            return copia;
        }

        private static void CopiarCampos(Component origen, Component destino, Dictionary<Object, Object> mapa)
        {
            for (Type t = origen.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool delMotor = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NoCopiarAttribute)) || f.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        continue;
                    }
                    if (!delMotor && ((!f.IsPublic && !f.IsDefined(typeof(SerializeField))) || f.IsInitOnly))
                    {
                        continue;
                    }
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(Coroutine).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    f.SetValue(destino, Remapear(f.GetValue(origen), mapa));
                }
            }
        }

        private static object Remapear(object valor, Dictionary<Object, Object> mapa)
        {
            if (valor is Object o)
            {
                return mapa.TryGetValue(o, out Object copia) ? copia : o;
            }
            if (valor is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array nuevo = (Array)a.Clone();
                for (int i = 0; i < nuevo.Length; i++)
                {
                    nuevo.SetValue(Remapear(nuevo.GetValue(i), mapa), i);
                }
                return nuevo;
            }
            if (valor is IList l && valor.GetType().IsGenericType && typeof(Object).IsAssignableFrom(valor.GetType().GetGenericArguments()[0]))
            {
                IList nueva = (IList)Activator.CreateInstance(valor.GetType());
                foreach (object e in l)
                {
                    nueva.Add(Remapear(e, mapa));
                }
                return nueva;
            }
            // Other reference values are returned as they are, so the original and the copy share
            // them. This covers an instance of a plain serializable class and an array or list of
            // non-Object items. Unity's Instantiate gives the copy its own deep-copied values.
            return valor;
        }

        internal static void EnviarATodos(string mensaje, params object[] argumentos)
        {
            foreach (GameObject g in Recorrer(true).ToList())
            {
                foreach (MonoBehaviour b in g.mComponentes.OfType<MonoBehaviour>().ToList())
                {
                    Enviar(b, mensaje, argumentos);
                }
            }
        }
    }
}
