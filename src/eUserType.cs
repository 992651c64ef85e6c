namespace ralnelin
{
/// <summary>
/// типа пользователей
/// </summary>
		public enum eUserType { User, Operator, Administrator, SuperVisor };
}
