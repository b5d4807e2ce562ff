/// <summary>
/// Un resultado posible de una elección: su texto largo y la mellora temporal que aplica.
/// </summary>
public class Decision
{
    public string mDescripLarga;
    public MelloraTemporal mMellora;

    public Decision()
    {
    }

    public Decision(string descripLarga, MelloraTemporal mellora)
    {
        mDescripLarga = descripLarga;
        mMellora = mellora;
    }
}
