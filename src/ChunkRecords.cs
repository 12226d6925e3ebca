// The records that ChunkFileParser fills: public int fields in the order read.

internal struct RecordHeader
{
    /// <summary>
    /// Eighteen int fields; a default RecordHeader has every one at zero, and assigning the struct
    /// copies all of them, so filling a copy leaves the original unchanged.
    /// </summary>
    public int dan, dao, dap, daq, dar, das, dat, dau, dav, daw, dax, day, daz, dba, dbb, dbc, dbd,
        dbe;
}

internal struct TableBlock
{
    /// <summary>
    /// The largest record, with 87 int fields, each copied whenever a TableBlock is passed or
    /// assigned by value.
    /// </summary>
    public int cxe, cxf, cxg, cxh, cxi, cxj, cxk, cxl, cxm, cxn, cxo, cxp, cxq, cxr, cxs, cxt, cxu,
        cxv, cxw, cxx, cxy, cxz, cya, cyb, cyc, cyd, cye, cyf, cyg, cyh, cyi, cyj, cyk, cyl, cym,
        cyn, cyo, cyp, cyq, cyr, cys, cyt, cyu, cyv, cyw, cyx, cyy, cyz, cza, czb, czc, czd, cze,
        czf, czg, czh, czi, czj, czk, czl, czm, czn, czo, czp, czq, czr, czs, czt, czu, czv, czw,
        czx, czy, czz, daa, dab, dac, dad, dae, daf, dag, dah, dai, daj, dak, dal, dam;
}

internal struct ChunkInfo
{
    /// <summary>
    /// Twenty-two int fields, all zero until the parser sets them.
    /// </summary>
    public int dez, dfa, dfb, dfc, dfd, dfe, dff, dfg, dfh, dfi, dfj, dfk, dfl, dfm, dfn, dfo, dfp,
        dfq, dfr, dfs, dft, dfu;
}

internal struct SectionInfo
{
    public int dbp, dbq, dbr, dbs, dbt, dbu, dbv, dbw, dbx, dby, dbz, dca, dcb, dcc, dcd, dce, dcf,
        dcg, dch, dci, dcj, dck, dcl, dcm, dcn, dco;
}

internal struct NodeInfo
{
    public int dbi, dbj, dbk, dbl, dbm, dbn, dbo;
}

internal struct GroupInfo
{
    public int dfv, dfw, dfx, dfy, dfz, dga;
}
