/*
 * Static bbL message values for user accounts: a protected account, failed creation, login change
 * or deletion, a duplicate login or GUID, and a wrong login or password; each pairs a keyed text
 * with bbNetContext.DIN.
 */
using lornerex.App;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    public static class bbUZIVATEL_LNG
    {
        public static bbL strChranenyUzivatel = new(
            "<<msg_uziv0_0>>Это учетная запись SERVIS",
            bbNetContext.DIN
            );

        /// <summary>
        /// Names both a duplicate login and a duplicate GUID as the cause, without saying which of
        /// the two occurred.
        /// </summary>
        public static bbL strNelzeZalozit = new(
            "<<msg_uziv555>>Невозможно создать учетную запись. Пользователь с таким логином или такой GUID идентифкатор уже существует.",
            bbNetContext.DIN
            );

        public static bbL strNelzeZmenitLogin = new(
            "<<msg_uziv892>>Нельзя выбрать новый логин. Пользователь с таким логином и/или GUID уже существует.",
            bbNetContext.DIN
            );

        public static bbL strNelzeZrusit = new(
            "<<msg_uziv666>>Что-то не так. Невозможно удалить учетную запись.",
            bbNetContext.DIN
            );

        public static bbL strUzivatelSeStejnymLoginemNeboGUIDJizExistuje = new(
            "<<msg_uziv999>>Пользователь с таким логином или такой GUID идентифкатор уже существует.",
            bbNetContext.DIN
            );

        /// <summary>
        /// Reports login and password together, so the text does not reveal which of the two was
        /// wrong.
        /// </summary>
        public static bbL strNeexistujiciUzivatel = new(
            "<<msg_uziv5254>> Неверный логин и/или пароль.",
            bbNetContext.DIN
            );

        public static bbL strNeplatneHeslo = new(
            "<<msg_uziv000>>Пользователя с таким именем или GUID не существует.",
            bbNetContext.DIN
            );


    }

}
