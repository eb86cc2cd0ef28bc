namespace lornerex.Welmerio.Digitach
{
}
