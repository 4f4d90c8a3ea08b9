/*
 * The exception the tests expect from sign-in when the account's role is User.
 */
using System;

namespace Telnorex.CoffreFort.Portail.Model.Exceptions;

public class UserRoleException : Exception
{
    public UserRoleException(string message) : base(message)
    {
    }
}
