using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace WelmeBex.Utilities.Messages;

/// <summary>
/// Asks the part of the app that can grant something (an access, a text typed in) for it.
/// </summary>
public abstract class PermissionRequestMessage<TRequest, TResult> : AsyncRequestMessage<TResult>
{
    public TRequest Request { get; init; }
}

public static class PermissionRequestMessageExtensions
{
    /// <summary>
    /// Sends the request; with no part of the app to answer it, the result is refused (its
    /// defaults).
    /// </summary>
    public static async Task<TResult> CheckPermissionRequestAsync<TMessage, TRequestKind, TRequest, TResult>(this IMessenger messenger, TRequest request)
        where TMessage : PermissionRequestMessage<TRequest, TResult>, new()
        where TResult : new()
    {
        var message = messenger.Send(new TMessage { Request = request });
        return message.HasReceivedResponse ? await message.Response : new TResult();
    }
}

/// <summary>
/// Access to the files of a USB device, reached through a web service at an address.
/// </summary>
public sealed class UsbAccessMessage : PermissionRequestMessage<UsbAccessMessageRequest.Request, UsbAccessMessageRequest.Result>;

public sealed class UsbAccessMessageRequest
{
    public sealed class Request
    {
        public string HttpAddress { get; init; }
    }

    public sealed class Result
    {
        public bool Authorized { get; init; }
    }
}

/// <summary>
/// A text the user types in.
/// </summary>
public sealed class StringInputMessage : PermissionRequestMessage<StringInputMessageRequest.Request, StringInputMessageRequest.Result>;

public sealed class StringInputMessageRequest
{
    public sealed class Request
    {
        public string Title { get; init; }
        public string Message { get; init; }
        public string Placeholder { get; init; }
        public string SaveButtonTitle { get; init; }
        public string Value { get; init; }
    }

    public sealed class Result
    {
        public bool Success { get; init; }
        public string Value { get; init; }
    }
}
