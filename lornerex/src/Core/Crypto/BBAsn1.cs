using System.Collections.Generic;

namespace lornerex.Core.Crypto;

public static class bbASN1
{
   /// <summary>
   /// Извлекает целое значение координаты,
   /// Значения с FFFF вроде не удалибь извлекать, не знаю, как правильно с ними обращаться.
   /// </summary>
   private static int DecodeCoordinateInt(byte[] a, ref int ptr)
   {
      byte b = a[ptr++];
      // Если единственный байт, то значение < 128
      if (b < 128)
         return b;
      // Иначе первый байт маркер с которого начинается длина
      int c = b - 128;
      do
      {
         // Очищается нижни всемь бит - начало под диапазон
         c = c << 7;
         // Считывается очередное значение. Если оно десятичное 128 и выше, то вычитается 128 до десятичного 0-127 и так до тех пор, пока не будет достигнут меньший байт
         b = a[ptr++];
         if (b < 128)
         {
            // Если считанный байт самый младший в диапазоне - он добавляется к значению
            c = c + b;
         }
         else
         {
            // Иначе - вычитается маркер диапазона = 128
            c = c + (b - 128);
         }
      }
      while (b >= 128);
      return c;
   }
   /// <summary>
   /// декодирует OID в строку.
   /// </summary>
   public static string DecodeOid(byte[] inpacket)
   {
      var arr_oid = new List<int>();
      var b = inpacket[0];
      var first = b / 40;
      var rest = b % 40;
      arr_oid.Add(first);
      arr_oid.Add(rest);

      int ptr = 1;
      while (ptr < inpacket.Length)
      {
         arr_oid.Add(DecodeCoordinateInt(inpacket, ref ptr));
      }
      string str = "";
      for (int i = 0; i < arr_oid.Count; i++)
      {
         if (i > 0)
            str += "." + (arr_oid[i].ToString());
         else
            str += (arr_oid[i].ToString());
      }
      return str;
   }
}
