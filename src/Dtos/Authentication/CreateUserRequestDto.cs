/*
 * Request body for creating an account, wrapping the new user's UserDto.
 */
using Telnorex.CoffreFort.Dtos.User;

namespace Telnorex.CoffreFort.Dtos.Authentication;

public class CreateUserRequestDto
{
    public UserDto User { get; set; }
}
