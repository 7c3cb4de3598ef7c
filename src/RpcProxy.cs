/*
 * Sproto RPC delegates: request handlers return a reply, response handlers return nothing.
 */
using Sproto;

public delegate SprotoTypeBase RpcReqHandler (SprotoTypeBase rpcReq);
public delegate void RpcRspHandler (SprotoTypeBase rpcRsp);
